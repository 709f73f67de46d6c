// Stand-in for the GoogleUniversalAnalytics plugin: a small working replacement that composes Measurement Protocol hits, posts them to $GUA_COLLECT_URL or appends them to the offline cache file.
using System;
using System.Globalization;
using System.IO;
using System.Net.Http;
using System.Text;
using UnityEngine;

public class GoogleUniversalAnalytics
{
	public enum HitType { Screenview, Event, Transaction, Exception }

	internal static GoogleUniversalAnalytics instance;
	static readonly HttpClient http = new HttpClient { Timeout = TimeSpan.FromSeconds(2) };

	public static GoogleUniversalAnalytics Instance
	{
		get
		{
			if (instance == null)
				instance = new GoogleUniversalAnalytics();
			return instance;
		}
	}

	public bool analyticsDisabled;

	string trackingID;
	string clientID;
	string appID;
	string appVersion;
	string offlineCacheFile;
	StringBuilder hit;

	static string collectUrl
	{
		get { return Environment.GetEnvironmentVariable("GUA_COLLECT_URL"); }
	}

	public bool internetReachable
	{
		get { return !string.IsNullOrEmpty(collectUrl); }
	}

	/// <summary>
	/// useHTTPS and analyticsComponent go unused here, as hits go only to GUA_COLLECT_URL; the
	/// plugin picks its HTTP or HTTPS collect address by useHTTPS.
	/// </summary>
	public void initialize(MonoBehaviour analyticsComponent, string trackingID, string clientID, string appID, string appVersion, bool useHTTPS, string offlineCacheFile)
	{
		this.trackingID = trackingID;
		this.clientID = clientID;
		this.appID = appID;
		this.appVersion = appVersion;
		this.offlineCacheFile = offlineCacheFile;
	}

	void add(string key, string value)
	{
		hit.Append('&').Append(key).Append('=').Append(Uri.EscapeDataString(value ?? string.Empty));
	}

	static string number(double value)
	{
		return value.ToString(CultureInfo.InvariantCulture);
	}

	public void beginHit(HitType type)
	{
		hit = new StringBuilder("v=1");
		add("tid", trackingID);
		add("cid", clientID);
		add("t", type.ToString().ToLowerInvariant());
		add("an", appID);
		add("aid", appID);
		add("av", appVersion);
	}

	public void addEventCategory(string category) { add("ec", category); }
	public void addEventAction(string action) { add("ea", action); }
	public void addEventLabel(string label) { add("el", label); }
	public void addEventValue(int value) { add("ev", value.ToString(CultureInfo.InvariantCulture)); }
	public void addNonInteractionHit() { add("ni", "1"); }

	public void cancelHit()
	{
		hit = null;
	}

	public void sendHit()
	{
		if (hit == null)
			return;
		string payload = hit.ToString();
		hit = null;
		if (analyticsDisabled)
			return;
		if (internetReachable && post(payload))
			return;
		if (!string.IsNullOrEmpty(offlineCacheFile))
			File.AppendAllText(offlineCacheFile, payload + "\n");
	}

	static bool post(string payload)
	{
		try
		{
			using (var content = new StringContent(payload, Encoding.UTF8, "application/x-www-form-urlencoded"))
			using (var response = http.PostAsync(collectUrl, content).GetAwaiter().GetResult())
				return response.IsSuccessStatusCode;
		}
		catch (Exception)
		{
			return false;
		}
	}

	public void sendEventHit(string eventCategory, string eventAction, string eventLabel = null, int eventValue = -1)
	{
		beginHit(HitType.Event);
		addEventCategory(eventCategory);
		addEventAction(eventAction);
		if (eventLabel != null)
			addEventLabel(eventLabel);
		if (eventValue >= 0)
			addEventValue(eventValue);
		sendHit();
	}

	public void sendAppScreenHit(string screenName)
	{
		beginHit(HitType.Screenview);
		add("cd", screenName);
		sendHit();
	}

	public void sendExceptionHit(string description, bool isFatal)
	{
		beginHit(HitType.Exception);
		add("exd", description);
		add("exf", isFatal ? "1" : "0");
		sendHit();
	}

	public void sendTransactionHit(string transactionID, string affiliation, double revenue, double shipping, double tax, string currencyCode)
	{
		beginHit(HitType.Transaction);
		add("ti", transactionID);
		add("ta", affiliation);
		add("tr", number(revenue));
		add("ts", number(shipping));
		add("tt", number(tax));
		add("cu", currencyCode);
		sendHit();
	}

	// Every hit is appended and the file closed at once, so nothing stays open.
	public void closeOfflineCacheFile()
	{
	}
}
