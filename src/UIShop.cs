using UnityEngine;

/// <summary>
/// Lazily created singleton that owns at most one shop window, shown either as the full shop or
/// as the menu's plane backdrop.
/// </summary>
public class UIShop {
	
	public UIShopWindow ui;
	private static UIShop m_UIShop = null;
	public static UIShop Instance
	{		
		get 
		{	if(m_UIShop == null)
			{	
				m_UIShop = new UIShop();				
			}
			return m_UIShop;
		}
	}
	/// <summary>
	/// A window left by ShowMyShip is reused; StopHide keeps it from destroying itself and PtGo
	/// shows the panels it hid.
	/// </summary>
	public void Show()
	{
		CreateWindow();
		ui.StopHide();
		ui.PtGo();
		ui.Init();
	}
	/// <summary>
	/// Shows only the planes behind the menu; the window destroys itself after a short while.
	/// </summary>
	public void ShowMyShip()
	{
		CreateWindow();
		ui.ShowMyShip();
	}
	void CreateWindow()
	{
		// Unity's null check is also true after the window is destroyed, so it is created again.
		if(ui==null)
		{
			GameObject gameObj = GameObject.Find("UI Root/Camera/UI");						
			ui = AssetManager.Instantiate("Prefab/UI/UIShopWindow",gameObj).GetComponent<UIShopWindow>();			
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
