/*
 * Singleton that opens the info window under the UI root if needed, then switches it to its flight
 * view or its level view according to the flag.
 */
using UnityEngine;

public class UIInfo {
	
	public UIInfoWindow ui;
	private static UIInfo m_UIInfo = null;
	public static UIInfo Instance
	{		
		get 
		{	if(m_UIInfo == null)
			{	
				m_UIInfo = new UIInfo();				
			}
			return m_UIInfo;
		}
	}
	public void Show(bool flight)
	{
		if(ui==null)
		{
			GameObject gameObj = GameObject.Find("UI Root/Camera/UI");						
			ui = AssetManager.Instantiate("Prefab/UI/UIInfoWindow",gameObj).GetComponent<UIInfoWindow>();			
		}
		if(flight)
		{
			ui.ShowFlight();
		}
		else
		{
			ui.ShowLevel();
		}
	}
	public void Hide()
	{
		if(ui)
		{
			ui.Closed();
		}
	}
}
