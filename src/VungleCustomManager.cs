using UnityEngine;
using System;
using VungleAPI;

public class VungleCustomManager : PersistentLocalSingleton<VungleCustomManager>, AdProviderInterface
{
    #region AD_PROVIDER_INTERFACE

    public bool hasBanner()
    {
        return false;
    }

    public void showBanner(string bannerAlignment, Action onClickAction)
    {
    }

    public void hideBanner()
    {
    }

    public bool hasInterstitial()
    {
        return false;
    }

    public void showInterstitial(Action onClickAction)
    {
    }

    public bool hasVideo()
    {
        return Vungle.isAdvertAvailable();
       
       
    }

    Action<double, double> onReward;

    /// <summary>
    /// The handler unsubscribes itself, so each call rewards only once, on the next ad view; a new
    /// call drops the handler of an earlier one whose ad never ended.
    /// </summary>
    public void showVideo(string placement, Action onRewardAction)
    {
		Vungle.onAdViewedEvent -= onReward;
		// Kept in a field so the lambda can remove itself, and the next call can remove it.
		onReward = (watched, length) =>
		{
			Vungle.onAdViewedEvent -= onReward;
			if (watched >= length && onRewardAction != null)
				onRewardAction ();
		};
        Vungle.onAdViewedEvent += onReward;

		// The reward fires only when the video was watched to the end.
		Vungle.playAd (true, 
			SystemInfo.deviceUniqueIdentifier, 
			6
		);
    }
#endregion


#region Hyper
    // Use this for initialization
    protected override void CustomStart()
    {
		base.CustomStart ();
		print ("VungleManager Init! " + CustomUnitySingletonPersistent<LocalDataManager>.Instance.localData.vungleAds.googlePlay + " " + CustomUnitySingletonPersistent<LocalDataManager>.Instance.localData.vungleAds.iTunes);
		// These handlers only log and stay subscribed for the object's lifetime.
		Vungle.onAdStartedEvent += onAdStartedEvent;
		Vungle.onAdEndedEvent += onAdEndedEvent;
		Vungle.onAdViewedEvent += onAdViewedEvent;
		Vungle.onCachedAdAvailableEvent += onCachedAdAvailableEvent;
		Vungle.init (CustomUnitySingletonPersistent<LocalDataManager>.Instance.localData.vungleAds.googlePlay, CustomUnitySingletonPersistent<LocalDataManager>.Instance.localData.vungleAds.iTunes);

    }
	void onAdStartedEvent() {
		Debug.Log("onAdStartedEvent");
	}

	void onAdEndedEvent() {
		Debug.Log("onAdEndedEvent");
	}

	void onAdViewedEvent(double watched, double length) {
		Debug.Log("onAdViewedEvent. watched: " + watched + ", length: " + length);
	}

	void onCachedAdAvailableEvent() {
		Debug.Log("onCachedAdAvailableEvent");
	}
#endregion
}
