/*
 * Lazily created singleton that opens one help window under the UI root and closes it through the
 * window's Closed.
 */
using UnityEngine;

public class UIHelp  {
	
	public UIHelpWindow ui;
	private static UIHelp m_UIHelp = null;
	public static UIHelp Instance
	{		
		get 
		{	if(m_UIHelp == null)
			{	
				m_UIHelp = new UIHelp();				
			}
			return m_UIHelp;
		}
	}
	public void Show()
	{
		// Unity's == treats a destroyed window as null, so Show builds a fresh window once the
		// last one is gone.
		if(ui==null)
		{
			GameObject gameObj = GameObject.Find("UI Root/Camera/UI");						
			ui = AssetManager.Instantiate("Prefab/UI/UIHelpWindow",gameObj).GetComponent<UIHelpWindow>();			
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
