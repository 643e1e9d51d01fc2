// Stand-in for the Chartboost SDK's Chartboost and CBLocation: records calls, never shows an ad.
using System.Collections.Generic;

namespace ChartboostSDK
{
	public static class Chartboost
	{
		// Every call made, in order, e.g. "showInterstitial(Default)".
		public static List<string> Calls = new List<string>();

		public static void showInterstitial(CBLocation location)
		{
			Calls.Add("showInterstitial(" + location + ")");
		}
	}

	public class CBLocation
	{
		public static readonly CBLocation Default = new CBLocation("Default");

		readonly string mName;

		CBLocation(string name)
		{
			mName = name;
		}

		public override string ToString()
		{
			return mName;
		}
	}
}
