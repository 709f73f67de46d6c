// Stand-in for the AdColony ads SDK: a plain stand-in, no ads are fetched or shown (an interstitial only logs its zone); configured zones are always available.
using System.Collections.Generic;
using UnityEngine;

public static class AdColony
{
	public delegate void AdAvailabilityChangeDelegate(bool available, string zoneId);
	public delegate void V4VCResultDelegate(bool success, string currencyName, int currencyAwarded);

	public static AdAvailabilityChangeDelegate OnAdAvailabilityChange;
	public static V4VCResultDelegate OnV4VCResult;

	internal static readonly HashSet<string> zones = new HashSet<string>();

	public static void Configure(string appVersion, string appId, params string[] zoneIds)
	{
		zones.UnionWith(zoneIds);
	}

	public static bool IsVideoAvailable(string zoneId)
	{
		return zones.Contains(zoneId);
	}

	public static bool IsV4VCAvailable(string zoneId)
	{
		return zones.Contains(zoneId);
	}

	// Logs the zone it would play.
	public static void ShowVideoAd(string zoneId)
	{
		Debug.Log("AdColony ShowVideoAd " + zoneId);
	}

	// The reward of every video of a configured zone is one "coins".
	public static void ShowV4VC(bool showPopup, string zoneId)
	{
		if (IsV4VCAvailable(zoneId) && OnV4VCResult != null)
			OnV4VCResult(true, "coins", 1);
	}
}
