/*
 * Singleton that opens the level-select window under the UI root when needed. It plays the
 * window's slide-in tweens on every Show, even when the window already exists.
 */
using UnityEngine;

public class UILevel {
	
	public UILevelWindow ui;
	private static UILevel m_UILevel = null;
	public static UILevel Instance
	{		
		get 
		{	if(m_UILevel == null)
			{	
				m_UILevel = new UILevel();				
			}
			return m_UILevel;
		}
	}
	public void Show()
	{
		if(ui==null)
		{
			GameObject gameObj = GameObject.Find("UI Root/Camera/UI");						
			ui = AssetManager.Instantiate("Prefab/UI/UILevelWindow",gameObj).GetComponent<UILevelWindow>();			
		}
		ui.BackPt2();
	}
	public void Hide()
	{
		if(ui)
		{
			ui.Closed();
		}
	}
}
