/*
 * Holds the game's settings for other components, which reach them through getLocalData so that a
 * caller arriving before the load is served once it finishes. The nested serializable classes give
 * JsonUtility the JSON's shape. PlatformValue picks the iTunes value on iPhone and the Google Play
 * value on every other platform, Android included. Fields such as bundleId are set on the
 * component itself, not read from the JSON.
 */
using System;
using UnityEngine;

/// <summary>
/// The game's settings shipped in Resources/LocalData.json, read at Awake.
/// </summary>
public class LocalDataManager : CustomUnitySingletonPersistent<LocalDataManager>
{
	public string bundleId;
	public string bundleVersion;
	public string appName;
	public string shortAppName;

	public LocalData localData;

	bool isLoaded;
	/// <summary>
	/// Callbacks that asked before the load; the field is cleared after they run, so none runs
	/// twice.
	/// </summary>
	Action onLoaded;

	[Serializable]
	public class LocalData
	{
		public PlatformValue unityAds;
		public PlatformValue vungleAds;
		public PlatformValue adColonyId;
		public PlatformValue adColonyInterstitial;
		public PlatformValue adColonyVideo;
		public CrossPromotion crossPromotion;
		public string googleAnalyticsId;
		public string facebookId;
		public StoreSettings storeSettings;
		public LocalItemsSettings localItemsSettings;
		public int gameUpdateLevel;
	}

	[Serializable]
	public class PlatformValue
	{
		public string googlePlay;
		public string iTunes;

		public string getPlatformValue
		{
			get { return Application.platform == RuntimePlatform.IPhonePlayer ? iTunes : googlePlay; }
		}
	}

	[Serializable]
	public class CrossPromotion
	{
		public Thumb[] thumbs;
	}

	[Serializable]
	public class Thumb
	{
		public string name;
		public PlatformValue link;
		public string image;
	}

	[Serializable]
	public class StoreSettings
	{
		public int startCoins;
		public int startDiamonds;
	}

	[Serializable]
	public class LocalItemsSettings
	{
		public CarSkinPrice[] carSkinsPrices;
	}

	[Serializable]
	public class CarSkinPrice
	{
		public int priceDiamonds;
	}

	protected override void CustomAwake()
	{
		// JsonUtility fills only the fields whose names match JSON keys; any other field keeps its
		// default.
		localData = JsonUtility.FromJson<LocalData>(Resources.Load<TextAsset>("LocalData").text);
		isLoaded = true;
		if (onLoaded != null)
		{
			onLoaded();
			onLoaded = null;
		}
	}

	/// <summary>
	/// Runs action at once when the data is loaded, else once it is.
	/// </summary>
	public void getLocalData(Action action)
	{
		if (isLoaded)
			action();
		else
			onLoaded += action;
	}
}
