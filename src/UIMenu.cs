/*
 * Singleton that opens the main menu window under the UI root when needed and calls its Show on
 * every call.
 */
using UnityEngine;

public class UIMenu {
	
	public UIMenuWindow ui;
	private static UIMenu m_UIMenu = null;
	public static UIMenu Instance
	{		
		get 
		{	if(m_UIMenu == null)
			{	
				m_UIMenu = new UIMenu();				
			}
			return m_UIMenu;
		}
	}
	public void Show()
	{
		if(ui==null)
		{
			GameObject gameObj = GameObject.Find("UI Root/Camera/UI");						
			ui = AssetManager.Instantiate("Prefab/UI/UIMenuWindow",gameObj).GetComponent<UIMenuWindow>();			
		}
		ui.Show();
	}
	public void Hide()
	{
		if(ui)
		{
			ui.Closed();
		}
	}
}
