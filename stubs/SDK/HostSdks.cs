// Stand-in host part for the outside SDK stand-ins: clears their static state between runs.
using RacingGameKit;
using UnityEngine.Advertisements;
using VungleAPI;

namespace UnityEngine
{
	public static partial class Host
	{
		static partial void ResetSdks()
		{
			Advertisement.initialized = false;
			AdColony.zones.Clear();
			AdColony.OnAdAvailabilityChange = null;
			AdColony.OnV4VCResult = null;
			Vungle.inited = false;
			Vungle.onAdStartedEvent = null;
			Vungle.onAdEndedEvent = null;
			Vungle.onAdViewedEvent = null;
			Vungle.onCachedAdAvailableEvent = null;
			SA_Singleton<SPFacebook>.instance = null;
			SPShareUtility.shared.Clear();
			AudioController.playing.Clear();
			AudioController.categoryVolumes.Clear();
			AudioController.music = null;
			Race_Manager.Instance = null;
			GoogleUniversalAnalytics.instance = null;
		}
	}
}
