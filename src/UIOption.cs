/*
 * Singleton that opens one options window under the UI root. Show does nothing while a live window
 * exists, and Hide closes the window through its Closed.
 */
using UnityEngine;

public class UIOption {
	
	public UIOptionWindow ui;
	private static UIOption m_UIOption = null;
	public static UIOption Instance
	{		
		get 
		{	if(m_UIOption == null)
			{	
				m_UIOption = new UIOption();				
			}
			return m_UIOption;
		}
	}
	public void Show()
	{
		if(ui==null)
		{
			GameObject gameObj = GameObject.Find("UI Root/Camera/UI");						
			ui = AssetManager.Instantiate("Prefab/UI/UIOptionWindow",gameObj).GetComponent<UIOptionWindow>();			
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
