using UnityEngine;

/// <summary>
/// Options: sound and music on or off, saved as 1/0 under "Sound" and "Music" and applied at once.
/// </summary>
public class UIOptionWindow : MonoBehaviour {

	public UILabel m_sound;
	public UILabel m_music;

	void Start () {
		ShowState();
	}
	public void ChangeSound()
	{
		AudioManager.Instance.PlayEffects(this.gameObject,"bt");
		ChangeSetting("Sound");
	}
	public void ChangeMusic()
	{
		AudioManager.Instance.PlayEffects(this.gameObject,"bt");
		ChangeSetting("Music");
	}
	void ChangeSetting(string key)
	{
		if(PlayerPrefs.GetInt(key)==1)
		{
			PlayerPrefs.SetInt(key,0);
		}
		else
		{
			PlayerPrefs.SetInt(key,1);
		}
		AudioManager.InitVolume();
		ShowState();
	}
	void ShowState()
	{
		m_sound.text = PlayerPrefs.GetInt("Sound")==1 ? "ON" : "OFF";
		m_music.text = PlayerPrefs.GetInt("Music")==1 ? "ON" : "OFF";
	}
	public void Closed()
	{
		AudioManager.Instance.PlayEffects(this.gameObject,"bt");
		UIMenu.Instance.Show();
		Destroy(gameObject);
	}
}
