/*
 * Info window with two views, only one of them active at a time; closing it loads the menu scene
 * and destroys the window.
 */
using UnityEngine;

public class UIInfoWindow : MonoBehaviour {

	public GameObject m_flagflight;
	public GameObject m_flaglevel;
	public void ShowFlight()
	{
		m_flagflight.SetActive(true);
		m_flaglevel.SetActive(false);
	}
	public void ShowLevel()
	{
		m_flagflight.SetActive(false);
		m_flaglevel.SetActive(true);
	}
	public void Closed()
	{
		Application.LoadLevel("Sence_Menu");
		Destroy(gameObject);
	}
}
