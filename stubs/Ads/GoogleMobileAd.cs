// Stand-in for the Google Mobile Ad plugin's GoogleMobileAd: records calls, never loads or shows an ad.
using System;
using System.Collections.Generic;

namespace UnionAssets.FLE
{
	public static class GoogleMobileAd
	{
		// Every call made, in order, e.g. "SetBannersUnitID(a,b,c)".
		public static List<string> Calls = new List<string>();

		public static GoogleMobileAdController controller = new GoogleMobileAdController();

		public static void Init()
		{
			Calls.Add("Init()");
		}

		public static void SetBannersUnitID(string android, string ios, string wp8)
		{
			Calls.Add("SetBannersUnitID(" + android + "," + ios + "," + wp8 + ")");
		}

		public static void SetInterstisialsUnitID(string android, string ios, string wp8)
		{
			Calls.Add("SetInterstisialsUnitID(" + android + "," + ios + "," + wp8 + ")");
		}

		public static void AddTestDevice(string deviceId)
		{
			Calls.Add("AddTestDevice(" + deviceId + ")");
		}

		public static void LoadInterstitialAd()
		{
			Calls.Add("LoadInterstitialAd()");
		}

		public static void ShowInterstitialAd()
		{
			Calls.Add("ShowInterstitialAd()");
		}
	}

	// The plugin's event dispatcher: listeners are recorded, and no event ever fires.
	public class GoogleMobileAdController
	{
		public void addEventListener(string eventName, Action handler)
		{
			GoogleMobileAd.Calls.Add("addEventListener(" + eventName + ")");
		}
	}
}
