using UnityEngine;

/// <summary>
/// Failure screen shown after the player's plane is lost; Closed returns to the menu.
/// </summary>
public class UIFailWindow : MonoBehaviour {

	void Start () {
		AudioManager.Instance.StopMusic();
	}

	public void Closed()
	{
		Application.LoadLevel("Sence_Menu");
		Destroy(gameObject);
	}
}
