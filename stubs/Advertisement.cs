// Stand-in for the ad service behind BannerAndInterstital: it records whether the banner shows,
// and reports every video it is asked to show as watched to the end.
using System;

namespace UnityEngine.Advertisements
{
	public enum ShowResult { Failed, Skipped, Finished }

	public static class Advertisement
	{
		public static bool bannerShown { get; private set; }

		public static void ShowBanner() { bannerShown = true; }
		public static void HideBanner() { bannerShown = false; }

		public static void Show(string placementId, Action<ShowResult> resultCallback)
		{
			resultCallback(ShowResult.Finished);
		}
	}
}
