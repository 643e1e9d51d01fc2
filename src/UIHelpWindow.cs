/*
 * Enlarges its tweened panel when asked; on close it plays the slide tween backward and destroys
 * itself 1 s later.
 */
using UnityEngine;

public class UIHelpWindow : MonoBehaviour {

	public TweenPosition m_TweenPosition;
	// Use this for initialization
	void Start () {
		
	}	

 	public void ChangeScale()
	{
		m_TweenPosition.gameObject.transform.localScale = new Vector3(1.1f,1.1f,1.1f);
	}
	public void Closed()
	{
		m_TweenPosition.Play(false);
		Destroy(gameObject,1f);
	}
}
