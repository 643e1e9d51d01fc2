/*
 * Marks a stain as shown once, when it is in front of the main camera and within 50 units of the
 * player found at MoveParent/WW2.
 */
using UnityEngine;

public class CheckStain : MonoBehaviour {
	GameObject mPlayer;

	private bool bShow = false;
	private float mDistance = 50;
	
	void Start () {
		mPlayer = GameObject.Find("MoveParent/WW2");
	}
	
	
	void Update () 
    {
	}
	
	private void CheckShow()
	{
        if (!bShow && mPlayer != null)
		{
            // A positive screen-space z means the point lies in front of the camera.
            if (Camera.main.WorldToScreenPoint(gameObject.transform.position).z > 0
                && Vector3.Distance(gameObject.transform.position, mPlayer.transform.position) < mDistance)
            {
                // Set before the message is sent, so the check never fires twice.
                bShow = true;
                SendStainMessage();
            }
		}
	}
	
	private void SendStainMessage()
	{
	}
}
