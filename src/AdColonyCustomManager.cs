using UnityEngine;
using System;

/// <summary>
/// The only provider that actually serves ads; banners always report unavailable.
/// </summary>
public class AdColonyCustomManager : PersistentLocalSingleton<AdColonyCustomManager>, AdProviderInterface {

	string interstitialZone;
	string videoZone;

	/// <summary>
	/// Zone ids must be read before Configure, which is handed both zones at once.
	/// </summary>
	protected override void CustomStart() {
		interstitialZone = CustomUnitySingletonPersistent<LocalDataManager>.Instance.localData.adColonyInterstitial.getPlatformValue;
		videoZone = CustomUnitySingletonPersistent<LocalDataManager>.Instance.localData.adColonyVideo.getPlatformValue;

		AdColony.Configure(
			CustomUnitySingletonPersistent<LocalDataManager>.Instance.bundleVersion,
			CustomUnitySingletonPersistent<LocalDataManager>.Instance.localData.adColonyId.getPlatformValue,
			new string[] { interstitialZone, videoZone });

		// These handlers only log; rewards are delivered through the one-shot handler in
		// showVideo.
		AdColony.OnAdAvailabilityChange += OnAdAvailabilityChange;
		AdColony.OnV4VCResult += OnRewardAd;
	
	}

	public void OnAdAvailabilityChange(bool available, string zoneIdChanged) {
		print ("AdColonyCustomManager: OnAdAvailabilityChange " + available + " / " + zoneIdChanged);
	}

	public void OnRewardAd(bool success, string currencyName, int currencyAwarded) {
		print ("AdColonyCustomManager: OnRewardAd " + success + " / " + currencyName + " / " + currencyAwarded);
	}

	#region AdProviderInterface implementation
	public bool hasBanner() {
		return false;
	}
	
	public void showBanner(string bannerAlignment, Action onClickAction) {}

	public void hideBanner() {}

	public bool hasInterstitial() {
		
		return AdColony.IsVideoAvailable(interstitialZone);
	}
	
	public void showInterstitial(Action onClickAction) {
		AdColony.ShowVideoAd(interstitialZone);
	}

	public bool hasVideo() {
		return AdColony.IsV4VCAvailable(videoZone);
	}

	AdColony.V4VCResultDelegate onReward;

	/// <summary>
	/// Each call adds its own handler, which removes itself on the first result, so the reward
	/// action runs at most once and only when success is true; a new call drops the handler of an
	/// earlier one that had no result yet.
	/// </summary>
	public void showVideo(string placement, Action onRewardAction) {

		// Kept in a field so the lambda can unsubscribe itself, and the next call can unsubscribe it.
		AdColony.OnV4VCResult -= onReward;

		onReward = (success, currencyName, currencyAwarded) => {	
			AdColony.OnV4VCResult -= onReward;
			if (success && onRewardAction != null) onRewardAction();
			
		};

		AdColony.OnV4VCResult += onReward;
	

		AdColony.ShowV4VC(false, videoZone);
	}
	#endregion
}
