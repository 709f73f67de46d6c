/*
 * Serializable record of player settings and progress; field initializers give a new player's
 * defaults, and initialize later sets the starting coins and diamonds.
 */
using System.Collections.Generic;
using System;

[Serializable]
public class PersistentObjectBaseData
{

	public int coins;
	public int diamonds;
	public bool analyticsUserType;

	public bool hasRatedApp;
	public bool hasLoginOnFacebook;
	public bool hasLikedOnFacebook;
	public bool isShowingAds = true;

	public float musicVolume = 1f;
	public float soundVolume = 1f;
	/// <summary>
	/// Read from the device when an instance is constructed; serialized values may replace it.
	/// </summary>
	public string deviceUniqueIdentifier = UnityEngine.SystemInfo.deviceUniqueIdentifier;
	public List<string> localDataStrings = new List<string>();

	/// <summary>
	/// Defaults to the system language, turned into a string by LanguageHelper.
	/// </summary>
	public string currentLanguage = LanguageHelper.GetStringFromLanguage(UnityEngine.Application.systemLanguage);

	/// <summary>
	/// The game's own data; the arrays are indexed by car and by level (pack * 4 + level), 100 of each.
	/// </summary>
	public bool[] boughtCars = new bool[100];
	public int[] starsLevels = new int[100];
	public bool[] unlockedLevels = new bool[100];
	public bool controlType = true;
	public bool autoAcceleration;
	public bool showPedals = true;
	public float steerSensitivity = 1f;



	public void initialize()
	{

		// Coins and diamonds are set only when the local data callback runs, which may be after
		// initialize returns.
		CustomUnitySingletonPersistent<LocalDataManager>.Instance.getLocalData(()=>
		{
			coins = CustomUnitySingletonPersistent<LocalDataManager>.Instance.localData.storeSettings.startCoins;
			diamonds = CustomUnitySingletonPersistent<LocalDataManager>.Instance.localData.storeSettings.startDiamonds;
		});
	}

}
