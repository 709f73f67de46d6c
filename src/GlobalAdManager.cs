/*
 * Serves rewarded videos from whichever ad network has one. The providers are asked in their
 * listed order, both for the check and for the show.
 */
using System;

public class GlobalAdManager : CustomUnitySingletonPersistent<GlobalAdManager>
{
	public enum VideoAdsPlacement { unlockLevel }

	/// <summary>
	/// Asked in this order; the first provider with a video serves it.
	/// </summary>
	AdProviderInterface[] providers
	{
		get
		{
			// A fresh array on each read. Reading each Instance creates that provider's object
			// when none exists yet.
			return new AdProviderInterface[] {
				PersistentLocalSingleton<UnityAdsManager>.Instance,
				PersistentLocalSingleton<VungleCustomManager>.Instance,
				PersistentLocalSingleton<AdColonyCustomManager>.Instance,
				PersistentLocalSingleton<AdMobCustomManager>.Instance,
				PersistentLocalSingleton<AddAppterManager>.Instance
			};
		}
	}

	public bool hasVideo()
	{
		foreach (AdProviderInterface provider in providers)
		{
			if (provider.hasVideo())
				return true;
		}
		return false;
	}

	public void showVideoAds(Action onReward, string placement)
	{
		foreach (AdProviderInterface provider in providers)
		{
			if (provider.hasVideo())
			{
				provider.showVideo(placement, onReward);
				// Only the first provider with a video shows it; with none, onReward is never
				// called.
				return;
			}
		}
	}
}
