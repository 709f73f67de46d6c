// Stand-in for the Vungle ads SDK (VungleAPI): a plain stand-in, no ads are fetched or shown; once init has made an ad available, playAd reports it fully watched (15 s).
using System;

namespace VungleAPI
{
	public static class Vungle
	{
		public static Action onAdStartedEvent;
		public static Action onAdEndedEvent;
		public static Action<double, double> onAdViewedEvent;
		public static Action onCachedAdAvailableEvent;

		internal static bool inited;

		public static void init(string androidAppId, string iosAppId)
		{
			inited = true;
			if (onCachedAdAvailableEvent != null)
				onCachedAdAvailableEvent();
		}

		public static bool isAdvertAvailable()
		{
			return inited;
		}

		public static void playAd(bool incentivized, string user, int orientation)
		{
			if (!isAdvertAvailable())
				return;
			if (onAdStartedEvent != null)
				onAdStartedEvent();
			if (onAdViewedEvent != null)
				onAdViewedEvent(15, 15);
			if (onAdEndedEvent != null)
				onAdEndedEvent();
		}
	}
}
