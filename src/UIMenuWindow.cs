/*
 * Main menu window. On Start it plays the menu music, shows the player's ship and moves the camera
 * rig found as MoveParent to position 1. OpenShop, OpenOption and OpenLevel play a click, wait 0.5
 * s through a named Invoke, then open their window and destroy this one. Because the menu is
 * destroyed, its singleton builds a fresh menu next time.
 */
using UnityEngine;

public class UIMenuWindow : MonoBehaviour {
	public TweenPosition m_pt;
	public TweenPosition m_o1;
	public TweenPosition m_o2;
	MainCameraMove m_cameramove;
   	 void Start () 
	{		
		AudioManager.Instance.PlayMusic("menu");
		UIShop.Instance.ShowMyShip();
		m_cameramove = GameObject.Find("MoveParent").GetComponent<MainCameraMove>();
		m_cameramove.StartToMoveP(1);
	}
	public void OpenShop()
	{
		AudioManager.Instance.PlayEffects(this.gameObject,"bt");
		Invoke("ShowShop",0.5f);
	}
	public void QuitGame()
	{
		AudioManager.Instance.PlayEffects(this.gameObject,"bt");
		m_o1.Play(true);
		m_o2.Play(true);
		Application.Quit();
	}
	void ShowShop()
	{
		UIShop.Instance.Show();
		Closed();
	}
	void ShowOption()
	{
		UIOption.Instance.Show();
		Closed();
	}
	public void OpenOption()
	{
		AudioManager.Instance.PlayEffects(this.gameObject,"bt");
		Invoke("ShowOption",0.5f);
	}

	public void OpenLevel()
	{
		
		m_cameramove.StartToMoveP(2);
		AudioManager.Instance.PlayEffects(this.gameObject,"bt");
		Invoke("ShowLevel",0.5f);
	}
	void ShowLevel()
	{
		UILevel.Instance.Show();
		Closed();
	}
	void ShowThis()
	{
	}
	
	/// <summary>
	/// Opens help over the menu, with no click sound and without closing the menu.
	/// </summary>
	public void OpenHelpWindow()
	{
		UIHelp.Instance.Show();
	}
	public void Show()
	{
		Invoke("ShowThis",1f);
	}
	
	public void Closed()
	{
		Destroy(gameObject);
	}
	/// <summary>
	/// Reverses m_pt and loads the guide scene 0.5 s later, rather than opening a window.
	/// </summary>
	public void OpendGuideMenu()
	{
		AudioManager.Instance.PlayEffects(this.gameObject,"bt");
		m_pt.Play(false);
		Invoke("OpenGuide", 0.5f);
	}
	void OpenGuide()
	{
		Application.LoadLevel("guide");
	}
}
