/*
 * The inter property builds one hidden GameObject carrying this component on first read, and Init
 * then gets the current Android activity and, on its UI thread, sets the app key and channel
 * before calling onResume.
 */
using UnityEngine;

/// <summary>
/// Starts the UMeng analytics SDK on Android. One object for the whole run, kept across scenes.
/// </summary>
public class UMengManger : MonoBehaviour {

	private static string appKey = "000000000000000000000000";
	private static string channelId = "GooglePlay";
	private static UMengManger _inter = null;
	public static UMengManger inter
	{
		get
		{
			if (_inter == null)
			{
				GameObject _obj = new GameObject();
				_obj.AddComponent<UMengManger>();
				DontDestroyOnLoad(_obj);
				// Reading the component back into _inter makes every later read return this same
				// one.
				_inter = _obj.GetComponent<UMengManger>();
			}

			return _inter;
		}
	}

	public void Init()
	{
		AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");

		// The key and channel are set before onResume is passed the activity, all inside one
		// runnable.
		jo.Call("runOnUiThread", new AndroidJavaRunnable(delegate()
		{
			AndroidJavaClass config = new AndroidJavaClass("com.umeng.analytics.AnalyticsConfig");
			config.CallStatic("setAppkey", appKey);
			config.CallStatic("setChannel", channelId);
			AndroidJavaClass agent = new AndroidJavaClass("com.umeng.analytics.MobclickAgent");
			agent.CallStatic("setDebugMode", false);
			agent.CallStatic("onResume", jo);
		}));
	}
}
