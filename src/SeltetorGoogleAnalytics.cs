using System;
using UnityEngine;

/// <summary>
/// Sends device details once per install, screen changes and errors to the analytics service, and
/// honours the user's opt-out stored in PlayerPrefs.
/// </summary>
public class SeltetorGoogleAnalytics : PersistentLocalSingleton<SeltetorGoogleAnalytics> {
	const bool useHTTPS = false;
	const bool sendSystemInfo = true;
	const bool sendExceptions = true;
	const string disableAnalyticsByUserOptOutPrefKey = "GoogleUniversalAnalytics_optOut";
	const string offlineCacheFileName = "GUA-offline-queue.dat";
	
	GoogleUniversalAnalytics gua;
	
	string trackingIDWeb = "YOUR_WEB_TRACKING_ID";
	string trackingIDTest = "YOUR_TEST_TRACKING_ID";

	string prevExceptionLogString = string.Empty;
	string prevExceptionStackTrace = string.Empty;

	/// <summary>
	/// Whole seconds since 1970 UTC; the int cast holds until the value passes int.MaxValue.
	/// </summary>
	private static int getPOSIXTime() {
		return (int)(DateTime.UtcNow - new DateTime(1970,1,1)).TotalSeconds;
	}

	/// <summary>
	/// Updates the live flag and persists it, so the choice survives restarts and is read back in
	/// CustomStart.
	/// </summary>
	public void setPlayerPref_disableAnalyticsByUserOptOut(bool analyticsDisabled) {
		// Cache locally so it's not necessary to check PlayerPrefs every sendHit call.
		if(gua != null) {
			gua.analyticsDisabled = analyticsDisabled;
		}

		// Save to PlayerPrefs so apps won't have to check elsewhere
		// whether analytics has been disabled.
		PlayerPrefs.SetInt(disableAnalyticsByUserOptOutPrefKey, analyticsDisabled?(1):(0));
		PlayerPrefs.Save();
	}

	protected override void CustomStart() {
		// Get the tracking ID:
		var trackingId = CustomUnitySingletonPersistent<LocalDataManager>.Instance.localData.googleAnalyticsId;
		// Override the tracking ID if this is a local or development build or in the Unity editor (so local testing doesn't pollute the real data).
		if(Debug.isDebugBuild || Application.isEditor) {
			trackingId = trackingIDTest;
		} else if (!GameManager.isMobilePlatform) {
			trackingId = trackingIDWeb;
		}

		// Generate a client ID:
		var clientId = string.Empty;
		if(PlayerPrefs.HasKey("GoogleUniversalAnalytics_clientID")) {
			clientId = PlayerPrefs.GetString("GoogleUniversalAnalytics_clientID");
		}
		// 1. Check whether the clientId is valid or not.
		// 2. Check whether we have this PlayerPrefs (to make sure a new one is generated if the user deletes their app but some key was persisted somewhere on their device).
		if(clientId.Length < 8 || !PlayerPrefs.HasKey("GoogleUniversalAnalytics_clientID")) {
			// XOR of four hash codes; equal hardware and OS strings give equal values, so time and
			// random parts keep IDs apart.
			var deviceSpecificUniqueID = SystemInfo.graphicsDeviceName.GetHashCode()
				^ SystemInfo.graphicsDeviceVersion.GetHashCode()
				^ SystemInfo.operatingSystem.GetHashCode()
				^ SystemInfo.processorType.GetHashCode();

			var time = getPOSIXTime();
			var random = UnityEngine.Random.Range(0, int.MaxValue);
			// Hex with at least 8 digits per part, e.g. time 0x5F000000 gives "5F000000"; the
			// random part is lowercase, the others uppercase.
			clientId = time.ToString("X8") + random.ToString("x8") + deviceSpecificUniqueID.ToString("X8");

			PlayerPrefs.SetString("GoogleUniversalAnalytics_clientID", clientId);
			PlayerPrefs.Save();
		}

		// Determine the full filename for the offline cache file:
		string offlineCacheFile = string.Empty;
		// An empty file name leaves the path empty.
		if(!string.IsNullOrEmpty(offlineCacheFileName))
		{
			offlineCacheFile = Application.persistentDataPath + '/' + offlineCacheFileName;
		}


		// Get the GoogleUniversalAnalytics instance:
		if(gua == null) {
			gua = GoogleUniversalAnalytics.Instance;
		}
			
		// Initialize GoogleUniversalAnalytics:
		var sBundleId = CustomUnitySingletonPersistent<LocalDataManager>.Instance.bundleId;
		var sAppVersion = CustomUnitySingletonPersistent<LocalDataManager>.Instance.bundleVersion;
		// Must run before any hit is sent; every later call in this class uses gua.
		gua.initialize( this, trackingId, clientId, sBundleId, sAppVersion, useHTTPS, offlineCacheFile );
			
		// Check if the user has opted out of analytics tracking:
		if(PlayerPrefs.HasKey(disableAnalyticsByUserOptOutPrefKey)) {
			gua.analyticsDisabled = PlayerPrefs.GetInt(disableAnalyticsByUserOptOutPrefKey, 0) != 0;
		}


		if(!gua.analyticsDisabled) {//Shouldn't bother sending system info if they're not being tracked.
			// Document context:
			string sDocumentContext = sBundleId + " " + "System Info";
			string key = "GoogleUniversalAnalytics_" + sDocumentContext;
				
			// We only want to send the system info once per install:
			if(gua.internetReachable && !PlayerPrefs.HasKey(key)) {
				// Send system information as event tracking action instead of using custom dimensions:
				sendSystemInfoEvent(sDocumentContext, "ScreenResolution", string.Empty + Screen.currentResolution.width + "x" + Screen.currentResolution.height);
				sendSystemInfoEvent(sDocumentContext, "ViewportSize", string.Empty + Screen.width + "x" + Screen.height);
				sendSystemInfoEvent(sDocumentContext, "ScreenDPI", ((int)Screen.dpi).ToString(), (int)Screen.dpi);
				sendSystemInfoEvent(sDocumentContext, "OperatingSystem", SystemInfo.operatingSystem);
				sendSystemInfoEvent(sDocumentContext, "ProcessorType", SystemInfo.processorType);
				sendSystemInfoEvent(sDocumentContext, "ProcessorCount", SystemInfo.processorCount.ToString(), SystemInfo.processorCount);
				// Rounded down to a multiple of 128, e.g. 3969 becomes 3968, so similar devices
				// group under one label; the exact value goes in eventValue.
				sendSystemInfoEvent(sDocumentContext, "SystemMemorySize", (128 * (SystemInfo.systemMemorySize / 128)).ToString(), SystemInfo.systemMemorySize);
				sendSystemInfoEvent(sDocumentContext, "GraphicsMemorySize", (16 * (SystemInfo.graphicsMemorySize / 16)).ToString(), SystemInfo.graphicsMemorySize);
				sendSystemInfoEvent(sDocumentContext, "GraphicsDeviceName", SystemInfo.graphicsDeviceName);
				sendSystemInfoEvent(sDocumentContext, "GraphicsDeviceVendor", SystemInfo.graphicsDeviceVendor);
				sendSystemInfoEvent(sDocumentContext, "GraphicsDeviceID", SystemInfo.graphicsDeviceID.ToString(), SystemInfo.graphicsDeviceID);
				sendSystemInfoEvent(sDocumentContext, "GraphicsDeviceVendorID", SystemInfo.graphicsDeviceVendorID.ToString(), SystemInfo.graphicsDeviceVendorID);
				sendSystemInfoEvent(sDocumentContext, "GraphicsDeviceVersion", SystemInfo.graphicsDeviceVersion);
				sendSystemInfoEvent(sDocumentContext, "GraphicsShaderLevel", SystemInfo.graphicsShaderLevel.ToString(), SystemInfo.graphicsShaderLevel);
				sendSystemInfoEvent(sDocumentContext, "GraphicsMultiThreaded", SystemInfo.graphicsMultiThreaded?"yes":"no", SystemInfo.graphicsMultiThreaded?1:0);
				sendSystemInfoEvent(sDocumentContext, "DeviceType", SystemInfo.deviceType.ToString());
				sendSystemInfoEvent(sDocumentContext, "MaxTextureSize", (512 * (SystemInfo.maxTextureSize / 512)).ToString(), SystemInfo.maxTextureSize);
				sendSystemInfoEvent(sDocumentContext, "Supports3DTextures", SystemInfo.supports3DTextures?"yes":"no", SystemInfo.supports3DTextures?1:0);
				sendSystemInfoEvent(sDocumentContext, "SupportsComputeShaders", SystemInfo.supportsComputeShaders?"yes":"no", SystemInfo.supportsComputeShaders?1:0);
				sendSystemInfoEvent(sDocumentContext, "SupportsInstancing", SystemInfo.supportsInstancing?"yes":"no", SystemInfo.supportsInstancing?1:0);
				sendSystemInfoEvent(sDocumentContext, "NpotSupport", SystemInfo.npotSupport.ToString());
				sendSystemInfoEvent(sDocumentContext, "SupportsShadows", SystemInfo.supportsShadows?"yes":"no", SystemInfo.supportsShadows?1:0);
				sendSystemInfoEvent(sDocumentContext, "SupportsRenderTextures", SystemInfo.supportsRenderTextures?"yes":"no", SystemInfo.supportsRenderTextures?1:0);
				sendSystemInfoEvent(sDocumentContext, "SupportedRenderTargetCount", SystemInfo.supportedRenderTargetCount.ToString(), SystemInfo.supportedRenderTargetCount);
				sendSystemInfoEvent(sDocumentContext, "DeviceModel", SystemInfo.deviceModel);
				sendSystemInfoEvent(sDocumentContext, "SupportsAccelerometer", SystemInfo.supportsAccelerometer?"yes":"no", SystemInfo.supportsAccelerometer?1:0);
				sendSystemInfoEvent(sDocumentContext, "SupportsGyroscope", SystemInfo.supportsGyroscope?"yes":"no", SystemInfo.supportsGyroscope?1:0);
				sendSystemInfoEvent(sDocumentContext, "SupportsLocationService", SystemInfo.supportsLocationService?"yes":"no", SystemInfo.supportsLocationService?1:0);
				sendSystemInfoEvent(sDocumentContext, "SupportsVibration", SystemInfo.supportsVibration?"yes":"no", SystemInfo.supportsVibration?1:0);
				sendSystemInfoEvent(sDocumentContext, "SupportsImageEffects", SystemInfo.supportsImageEffects?"yes":"no", SystemInfo.supportsImageEffects?1:0);

				// Remember that we did already send system info.
				PlayerPrefs.SetInt(key, getPOSIXTime());
				PlayerPrefs.Save();
			}
		}
			
		// Send exceptions:
		Application.logMessageReceived += Callback_HandleLog;
	}

	void Callback_HandleLog (string logString, string stackTrace, LogType type)
	{
		var isException = LogType.Exception == type;
		var isError = LogType.Error == type;
		var isAssertion = LogType.Assert == type;
		var isWarning = LogType.Warning == type;
		var isLog = LogType.Log == type;
		
		// Only errors, assertions and exceptions are reported.
		var isUnimportant = isWarning || isLog;
		if(isUnimportant)
			return;

		// Exceptions and assertions are marked fatal; plain errors are not.
		var isFatal = !isError;

		// Cancel any event or pageview tracking (occurs when an exception is thrown in event code - like a click event for example):
		gua.cancelHit();
		
		// A message identical to the one just before it, in text and stack trace, is sent only
		// once.
		if(!prevExceptionLogString.Equals(logString) || !prevExceptionStackTrace.Equals(stackTrace)) {
			gua.sendExceptionHit("(" + type + ")" + logString + ":\n" + stackTrace, isFatal);
		}

		// Null is stored as empty so Equals on the next call cannot hit a null reference.
		prevExceptionLogString = logString ?? string.Empty;
		prevExceptionStackTrace = stackTrace ?? string.Empty;
	}

	void OnDisable () {
		if(GoogleUniversalAnalytics.Instance != null)
			GoogleUniversalAnalytics.Instance.closeOfflineCacheFile();

		Application.logMessageReceived -= Callback_HandleLog;
	}
	
	public void changeScreen (string newScreenName) {
		gua.sendAppScreenHit(newScreenName);
	}
	
	/// <summary>
	/// A label of null and a negative value are left out of the hit; the hit is non-interactive so
	/// it does not count toward bounce rate.
	/// </summary>
	public void sendSystemInfoEvent(string eventCategory, string eventAction, string eventLabel=null, int eventValue=-1) {

		if(gua.analyticsDisabled) {
			return;
		}

		gua.beginHit(GoogleUniversalAnalytics.HitType.Event);
		gua.addEventCategory(eventCategory);
		gua.addEventAction(eventAction);
		if(eventLabel!=null)
			gua.addEventLabel(eventLabel);
		if(eventValue>=0)
			gua.addEventValue(eventValue);
		// Don't let bounce rate get affected by event
		gua.addNonInteractionHit();
		gua.sendHit();
	}

	public void sendEventHit(string eventCategory, string eventAction, string eventLabel = null, int eventValue = -1) {
		gua.sendEventHit(eventCategory, eventAction, eventLabel, eventValue);
	}
	public void sendTransactionHit (string transactionID, string affiliation, double revenue, double shipping, double tax, string currencyCode) {
		gua.sendTransactionHit(transactionID, affiliation, revenue, shipping, tax, currencyCode);
	}
}
