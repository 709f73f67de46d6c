/*
 * Meets the ad provider contract with a provider that offers no ads and needs no startup work.
 */
using UnityEngine;
using System;

public class AddAppterManager : PersistentLocalSingleton<AddAppterManager>, AdProviderInterface {

	/// <summary>
	/// Empty override, so no setup runs at start.
	/// </summary>
	protected override void CustomStart() {}

	#region AdProviderInterface implementation
	public bool hasBanner() {
		return false;
	}
	
	public void showBanner(string bannerAlignment, Action onClickAction) {}
	
	public void hideBanner() {}
	
	public bool hasInterstitial() {
		
		return false;
	}
	
	public void showInterstitial(Action onClickAction) {
		
	}
	
	public bool hasVideo() {
		return false;
	}
	
	/// <summary>
	/// Empty body, so onFinished is never invoked and nothing chained to it runs from here.
	/// </summary>
	public void showVideo(string placement, Action onFinished)
	{

	}
	#endregion
}
