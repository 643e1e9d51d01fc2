using UnityEngine;

/// <summary>
/// Lazily created singleton that owns at most one daily gift window.
/// </summary>
public class UIGift {
	
	public UIGiftWindow ui;
	private static UIGift m_UIGift = null;
	public static UIGift Instance
	{		
		get 
		{	if(m_UIGift == null)
			{	
				m_UIGift = new UIGift();				
			}
			return m_UIGift;
		}
	}
	public void Show()
	{
		// Unity's null check is also true after the window is destroyed, so Show recreates it.
		if(ui==null)
		{
			GameObject gameObj = GameObject.Find("UI Root/Camera/UI");						
			ui = AssetManager.Instantiate("Prefab/UI/UIGiftWindow",gameObj).GetComponent<UIGiftWindow>();			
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
