/*
 * On Escape or Android Back, asks a Java helper class whether it handled the press. If not, it
 * shows an exit screen, running on the Android UI thread.
 */
using UnityEngine;
using System;

public class CheckQuit : MonoBehaviour {

	// Use this for initialization
	void Start () {
                        
	}
	
	// Update is called once per frame
	void Update () {
        CheckEscape();
	}

    private void CheckEscape()
    {
        if( Input.GetKeyDown( KeyCode.Escape ) )
        {
			// These calls need the Android player and its Java classes, so they work only in an
			// Android build.
			AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
			AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
			AndroidJavaClass jcCrossPromotion = new AndroidJavaClass("com.veldalio.crosspromotion.BriroTix");
			// If onBackPressed returns true, the press is taken as handled and the exit screen is
			// not shown.
			Action cp = delegate {
				if( jcCrossPromotion.CallStatic<bool>("onBackPressed") ){
					return;
				}
				jcCrossPromotion.CallStatic("showExitCP");
			};
			jo.Call("runOnUiThread",new AndroidJavaRunnable(cp));
        }
    }

    
}
