/*
 * Meets the ad provider contract with a provider that reports no banner, interstitial or video,
 * and whose show and hide calls do nothing.
 */
using UnityEngine;
using System;

public class AdMobCustomManager : PersistentLocalSingleton<AdMobCustomManager>, AdProviderInterface {
	#region AdProviderInterface implementation

	public bool hasBanner ()
	{
		return false;
	}

	public void showBanner (string bannerAlignment, Action onClickAction)
	{

	}

	public void hideBanner ()
	{
	}

	public bool hasInterstitial ()
	{
		return false;
	}

	public void showInterstitial (Action onClickAction)
	{
	}

	public bool hasVideo ()
	{
		return false;
	}

	/// <summary>
	/// Does nothing, so onRewardAction is never run.
	/// </summary>
	public void showVideo (string placement, Action onRewardAction)
	{
	}

	#endregion
		
	
}
