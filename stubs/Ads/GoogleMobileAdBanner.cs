// Stand-in for the Google Mobile Ad plugin's GoogleMobileAdBanner: a banner that is never on screen.
using System.Collections.Generic;

namespace UnionAssets.FLE
{
	public class GoogleMobileAdBanner
	{
		// Every call made, in order, e.g. "Show()".
		public static List<string> Calls = new List<string>();

		public bool IsOnScreen
		{
			get { return false; }
		}

		public int height
		{
			get { return 0; }
		}

		public void Show()
		{
			Calls.Add("Show()");
		}

		public void Hide()
		{
			Calls.Add("Hide()");
		}
	}
}
