/*
 * Tests that the game's services work on the simulated host: saved player data, singleton lookup,
 * ads, analytics, social sharing, sound, buttons, image loading and the demo menu. Most tests
 * build the start scene, drive it through clicks and frame steps, and then check service state,
 * host records or captured log text. restart() ends the app and rebuilds the scene while keeping
 * the saved-data directory, so persistence is tested across that boundary. The Analytics test
 * starts a local HTTP listener and checks the request bodies it receives.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using UnityEngine;
using UnityEngine.UI;
using VungleAPI;
using Xunit;

/// <summary>
/// Counts CustomAwake calls, so the test can see whether a duplicate instance was initialised.
/// </summary>
class ServiceOne : CustomUnitySingleton<ServiceOne> { internal int n; protected override void CustomAwake() => n++; }
/// <summary>
/// Reads ServiceOne.Instance during its own Awake, on the same object as ServiceOne, so the lookup
/// can happen while that object is activating.
/// </summary>
class ServiceProbe : MonoBehaviour { void Awake() => _ = ServiceOne.Instance; }
/// <summary>
/// OnClick adds "c" and the test's onClickAction adds "a", so the final string shows which click
/// paths ran and in what order.
/// </summary>
class ServiceBtn : BaseUIButtonScript { internal string s = ""; protected override void OnClick() => s += "c"; }
/// <summary>
/// Makes the protected visible flag readable to the test.
/// </summary>
class ServiceDemo : SS_DemoGUI { internal bool V => visible; }

public class ServiceTests : SceneTest
{
	/// <summary>
	/// Holds the text of each Unity log message, in arrival order, for tests that check output from
	/// the ad and analytics code.
	/// </summary>
	List<string> logs = new List<string>();

	/// <summary>
	/// With pause set, only Pause(true) runs before the reset, which checks that pausing alone
	/// saves data; otherwise the app quits.
	/// </summary>
	void restart(bool pause = false)
	{
		if (pause) Host.Pause(true); else Host.Quit();
		// The data path is read before Reset and restored after it, so the rebuilt scene reads the
		// same saved files.
		var dir = Host.persistentDataPath;
		Host.Reset();
		(Host.persistentDataPath, Host.platform) = (dir, RuntimePlatform.Android);
		Build();
	}

	/// <summary>
	/// The base constructor has already reset the host, so the handler is added to the fresh engine
	/// of this test instance.
	/// </summary>
	public ServiceTests() => Application.logMessageReceived += (t, s, y) => logs.Add(t);

	/// <summary>
	/// Each call gets a new directory named by a GUID, so tests never share files.
	/// </summary>
	static string temp()
	{
		var d = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
		Directory.CreateDirectory(d);
		return d;
	}

	/// <summary>
	/// Default data is 500 coins and 100 diamonds. Level (0,1) becomes active once level 0 has 2
	/// stars.
	/// </summary>
	[Fact]
	public void PlayerDataSurvivesRestart()
	{
		Build();
		var d = DataManager.Instance;
		var p = d.persistentObject;
		Assert.Equal(500, p.coins);
		Assert.Equal(100, p.diamonds);
		Assert.True(d.isLevelActive(0, 0));
		Assert.False(d.isLevelActive(0, 1));
		p.starsLevels[0] = 2;
		Assert.True(d.isLevelActive(0, 1));
		Assert.False(d.isPackActive(1));
		d.unlockLevel(1, 0);
		d.buyNewCar(3);
		p.coins = 7;
		SoundManager.Instance.musicEnabled = false;
		// A full quit must keep the coins, the bought car, the unlocked pack and the music
		// setting.
		restart();
		d = DataManager.Instance;
		p = d.persistentObject;
		Assert.Equal(7, p.coins);
		Assert.True(p.boughtCars[3] && d.isPackActive(1) && d.isLevelActive(0, 1));
		// Music that was turned off comes back as a Music volume of 0.
		Assert.Equal(0, AudioController.GetCategoryVolume("Music"));
		d.resetProgress();
		p.coins = 9;
		// After resetProgress and a pause-only restart, the coins set afterwards remain, but the
		// unlocked pack and level are gone.
		restart(true);
		d = DataManager.Instance;
		Assert.Equal(9, d.persistentObject.coins);
		Assert.False(d.isPackActive(1) || d.isLevelActive(0, 1));
	}

	/// <summary>
	/// Components are added while the object is inactive, so their Awake calls run only when it
	/// activates.
	/// </summary>
	[Fact]
	public void SingletonFoundBeforeAwake()
	{
		var go = new GameObject("M");
		go.SetActive(false);
		var d = go.AddComponent<DataManager>();
		var l = go.AddComponent<LocalDataManager>();
		go.SetActive(true);
		Assert.True(l != null);
		Assert.Equal(500, d.persistentObject.coins);
		// Unity's == reports destroyed objects as null, so this expects a second LocalDataManager
		// to be removed.
		Assert.True(Make<LocalDataManager>() == null);
		Assert.Same(l, CustomUnitySingletonPersistent<LocalDataManager>.Instance);
		go = new GameObject("U");
		go.SetActive(false);
		go.AddComponent<ServiceProbe>();
		var o = go.AddComponent<ServiceOne>();
		go.SetActive(true);
		var o2 = Make<ServiceOne>();
		// The duplicate ServiceOne survives as a component but never runs CustomAwake, and the
		// first instance ran it exactly once.
		Assert.True(o.n == 1 && o2.n == 0 && o2 != null);
		Assert.Same(o, ServiceOne.Instance);
	}

	[Fact]
	public void VideoUnlocksLevel()
	{
		Build();
		// No video is available here, yet clicking the second level still unlocks it and restarts
		// the ambiance music stopped just before.
		Assert.False(GlobalAdManager.Instance.hasVideo());
		Click("Play");
		Step(2);
		Click("Pack(Clone)");
		Step(1);
		AudioController.Stop("AmbianceMusic1", 0);
		Click("Level(Clone)#2");
		Assert.True(DataManager.Instance.isLevelActive(0, 1));
		Assert.True(AudioController.IsPlaying("AmbianceMusic1"));
	}

	[Fact]
	public void AdRules()
	{
		Build();
		GlobalAdManager.Instance.hasVideo();
		int n = 0;
		// n counts reward callbacks.
		Action r = () => n++;
		var v = PersistentLocalSingleton<VungleCustomManager>.Instance;
		var c = PersistentLocalSingleton<AdColonyCustomManager>.Instance;
		v.showVideo("p", r);
		c.showVideo("p", r);
		Step();
		Assert.Contains(logs, x => x.EndsWith("/ unity-ads-android-id"));
		Assert.Contains("VungleManager Init! vungle-android-id vungle-ios-id", logs);
		Assert.True(c.hasVideo() && c.hasInterstitial());
		v.showVideo("p", r);
		Vungle.onAdViewedEvent(15, 15);
		Vungle.onAdStartedEvent += () => Vungle.onAdViewedEvent(5, 15);
		v.showVideo("p", r);
		// The Vungle shows and view events so far leave one reward.
		Assert.Equal(1, n);
		c.showVideo("p", r);
		AdColony.OnV4VCResult(true, "coins", 1);
		// AdColony's successful V4VC result gives the second reward.
		Assert.Equal(2, n);
		c.showInterstitial(null);
		Assert.Contains("AdColony ShowVideoAd adcolony-android-interstitial-zone", logs);
		logs.Clear();
		var t = Make<TestBaseScript>();
		Step();
		t.mUpdate();
		t.showVideo();
		// The first three log lines come from the TestBaseScript update and show calls, in that
		// order.
		Assert.Equal(new[] { "100", "True", "onAdStartedEvent" }, logs.Take(3));
	}

	[Fact]
	public void Analytics()
	{
		var hits = new List<string>();
		// Binding to port 0 lets the OS choose a free port, which is then released for the
		// HttpListener to use.
		var tl = new TcpListener(IPAddress.Loopback, 0);
		tl.Start();
		var url = "http://127.0.0.1:" + ((IPEndPoint)tl.LocalEndpoint).Port + "/";
		tl.Stop();
		var hl = new HttpListener();
		hl.Prefixes.Add(url);
		hl.Start();
		// Runs on a background task and stores each request body as one hit until the listener
		// stops.
		Task.Run(async () => {
			while (true) {
				var x = await hl.GetContextAsync();
				lock (hits) hits.Add(new StreamReader(x.Request.InputStream).ReadToEnd());
				x.Response.Close();
			}
		});
		// Set before Build so the analytics started by the scene post to the local listener.
		Environment.SetEnvironmentVariable("GUA_COLLECT_URL", url);
		try {
			Build();
			var id = PlayerPrefs.GetString("GoogleUniversalAnalytics_clientID");
			int sys = hits.Count(h => h.Contains("System%20Info"));
			// Startup sends more than 20 System Info hits.
			Assert.True(sys > 20);
			Click("Play");
			AnalyticsManager.Instance.SendEventHit("Cat", new Dictionary<string, object> { { "Key", 5 } });
			PersistentLocalSingleton<SeltetorGoogleAnalytics>.Instance.sendTransactionHit("T1", "shop", 1.5, 0, 0, "USD");
			for (int i = 0; i < 2; i++) {
				Debug.LogError("boom");
				Debug.LogWarning("warn");
				Debug.Log("log");
			}
			Debug.LogException(new Exception("bad"));
			Assert.Contains(hits, h => h.Contains("t=screenview") && h.Contains("cd=LevelSelect"));
			Assert.Contains(hits, h => h.Contains("ec=Cat&ea=Key&el=5"));
			Assert.Contains(hits, h => h.Contains("ti=T1") && h.Contains("tr=1.5"));
			// Each error is sent once with exf=0 and each exception with exf=1, while warnings and
			// plain logs are not sent.
			Assert.Single(hits, h => h.Contains("boom") && h.Contains("exf=0"));
			Assert.Single(hits, h => h.Contains("bad") && h.Contains("exf=1"));
			Assert.DoesNotContain(hits, h => h.Contains("warn") || h.Contains("exd=%28Log"));
			// The opt-out is stored as a player preference, while the live flag is turned back on.
			// The restart then shows that the stored choice alone stops sending.
			PersistentLocalSingleton<SeltetorGoogleAnalytics>.Instance.setPlayerPref_disableAnalyticsByUserOptOut(true);
			GoogleUniversalAnalytics.Instance.analyticsDisabled = false;
			restart();
			// The client ID survives the restart.
			Assert.Equal(id, PlayerPrefs.GetString("GoogleUniversalAnalytics_clientID"));
			int n = hits.Count;
			Click("Play");
			AnalyticsManager.Instance.SendEventHit("Cat", new Dictionary<string, object> { { "Key", 6 } });
			Debug.LogError("late");
			// After opting out, neither screens, events nor errors add hits, and startup sends no
			// new System Info.
			Assert.Equal(n, hits.Count);
			Assert.Equal(sys, hits.Count(h => h.Contains("System%20Info")));
		}
		finally {
			Environment.SetEnvironmentVariable("GUA_COLLECT_URL", null);
			hl.Stop();
		}
	}

	[Fact]
	public void SocialThroughScene()
	{
		// The data path points to a temp directory so the analytics offline queue file can be read
		// there.
		var dir = Host.persistentDataPath = temp();
		Build();
		var fb = SA_Singleton<SPFacebook>.Instance;
		Assert.True(fb.IsInited && !fb.IsLoggedIn);
		var sm = PersistentLocalSingleton<SocialManager>.Instance;
		Click("Tweet");
		Assert.Equal("Play this awesome game: Racing   #Racing", SPShareUtility.shared.Single());
		Click("Like");
		// On Android, Like logs in to Facebook, records the login in player data and opens the app
		// page URL.
		Assert.True(fb.IsLoggedIn && DataManager.Instance.persistentObject.hasLoginOnFacebook);
		Assert.Equal("fb://page/000000000000000", Host.openedURLs.Single());
		var f = File.ReadAllText(dir + "/GUA-offline-queue.dat");
		Assert.Contains("ea=Action&el=facebook_click", f);
		Assert.Contains("ea=Action&el=facebook_login", f);
		// On the editor platform likePage opens the web URL instead.
		Host.platform = RuntimePlatform.WindowsEditor;
		sm.likePage();
		Assert.Equal("http://facebook.com/Calnenia/", Host.openedURLs.Last());
		var ps = Make<AN_PlusShareListener>();
		AN_PlusShareResult got = null;
		ps.AttachBuilderCallback(x => got = x);
		// The private callback is called by reflection, and an empty result string counts as
		// success.
		typeof(AN_PlusShareListener).GetMethod("OnPlusShareCallback", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(ps, new object[] { "" });
		Assert.True(got.IsSucceeded);
	}

	[Fact]
	public void SocialStart()
	{
		Host.platform = RuntimePlatform.WindowsEditor;
		var l = Make<LocalDataManager>();
		Make<DataManager>().persistentObject.hasLoginOnFacebook = true;
		SocialManager sm = null;
		// Destroys any earlier SocialManager before making a new one, so its start-up runs again
		// with the current settings.
		Action start = () => {
			if (sm) UnityEngine.Object.DestroyImmediate(sm.gameObject);
			sm = Make<SocialManager>();
			Step();
		};
		start();
		Host.platform = RuntimePlatform.Android;
		var id = l.localData.facebookId;
		l.localData.facebookId = "";
		start();
		// An empty Facebook ID leaves SPFacebook uninitialised.
		Assert.False(SA_Singleton<SPFacebook>.Instance.IsInited);
		l.localData.facebookId = id;
		start();
		// With the ID restored and a saved login, start-up logs in again.
		Assert.True(SA_Singleton<SPFacebook>.Instance.IsLoggedIn);
		Host.Reset();
		Host.platform = RuntimePlatform.Android;
		Make<LocalDataManager>().localData.facebookId = "";
		// Uses only the needed managers, without the scene, to show that likePage still opens the
		// app URL.
		Make<DataManager>();
		var g = Make<AnalyticsManager>().gameObject;
		g.AddComponent<SeltetorGoogleAnalytics>();
		g.AddComponent<SocialManager>();
		Step();
		PersistentLocalSingleton<SocialManager>.Instance.likePage();
		Assert.Equal("fb://page/000000000000000", Host.openedURLs.Single());
	}

	[Fact]
	public void Sound()
	{
		Build();
		var s = SoundManager.Instance;
		Func<string, float> vol = AudioController.GetCategoryVolume;
		Assert.True(AudioController.IsPlaying("AmbianceMusic1"));
		s.soundVolume = .3f;
		// Pausing sets both the Music and Sound categories to 0.
		s.pauseAllMusic();
		Assert.Equal(0, vol("Music") + vol("Sound"));
		s.restoreMusic();
		// Restoring gives Music 1 and Sound the stored 0.3, for a sum of 1.3.
		Assert.Equal(1.3f, vol("Music") + vol("Sound"), 3);
		AudioController.SetCategoryVolume("Music", .2f);
		s.restoreMusic();
		// A Music volume changed by hand is kept when music is restored.
		Assert.Equal(.2f, vol("Music"));
		AudioController.Stop("AmbianceMusic1", 0);
		s.musicEnabled = false;
		s.soundEnabled = false;
		Assert.False(s.musicEnabled || s.soundEnabled);
		Assert.Equal(0, vol("Music") + vol("Sound"));
		s.musicEnabled = true;
		// Turning music back on sets its volume to 1 and restarts the stopped ambiance track.
		Assert.True(s.musicEnabled && vol("Music") == 1 && AudioController.IsPlaying("AmbianceMusic1"));
		var go = new GameObject();
		go.SetActive(false);
		go.AddComponent<PlayMusicOnEnable>().audioID = "Horn";
		// PlayMusicOnEnable plays its clip when enabled and stops it when disabled.
		go.SetActive(true);
		Assert.True(AudioController.IsPlaying("Horn"));
		go.SetActive(false);
		Assert.False(AudioController.IsPlaying("Horn"));
	}

	[Fact]
	public void ButtonClick()
	{
		var b = Make<ServiceBtn>();
		var btn = b.gameObject.AddComponent<Button>();
		b.onClickAction = g => b.s += "a";
		Host.Click(b.gameObject);
		btn.interactable = false;
		Host.Click(b.gameObject);
		btn.interactable = true;
		b.enabled = false;
		Host.Click(b.gameObject);
		// Only the first click counts: one OnClick and then the action. A non-interactable Button
		// or a disabled script ignores clicks.
		Assert.Equal("ca", b.s);
	}

	[Fact]
	public void ImageFromUrl()
	{
		var d = temp();
		var png = new byte[24];
		"\x89PNG".Select(ch => (byte)ch).ToArray().CopyTo(png, 0);
		png[19] = 4;
		png[23] = 2;
		File.WriteAllBytes(d + "/a.png", png);
		File.WriteAllText(d + "/b.png", "<!DOCTYPE html><html></html>");
		var mb = Make<PlayMusicOnEnable>();
		var im = Enumerable.Range(0, 4).Select(i => Make<Image>()).ToArray();
		Func<string, LoadImageFromUrl> load = f => new LoadImageFromUrl(mb, "file://" + d + f);
		// Polls the private WWW download for up to 5000 ms.
		Action<LoadImageFromUrl> wait = x => SpinWait.SpinUntil(() => ((WWW)typeof(LoadImageFromUrl).GetField("wwwData", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(x)).isDone, 5000);
		var l = load("/a.png");
		// The sprite is requested before the download finishes, after it finishes but before a
		// frame, and after a frame. All three must end with a texture width of 4.
		l.setSpriteImage(im[0]);
		wait(l);
		l.setSpriteImage(im[1]);
		Step();
		l.setSpriteImage(im[2]);
		// HTML content and a missing file must both leave the fourth image without a sprite.
		foreach (var x in new[] { load("/b.png"), load("/none.png") }) {
			x.setSpriteImage(im[3]);
			wait(x);
		}
		Step();
		Assert.All(im.Take(3), i => Assert.Equal(4, i.sprite.texture.width));
		Assert.Null(im[3].sprite);
	}

	[Fact]
	public void DemoGui()
	{
		var g = Make<ServiceDemo>();
		UnityEngine.Object.DontDestroyOnLoad(g.gameObject);
		Application.LoadLevel("Demo");
		// Loading Demo sets the frame rate cap and the -1 sleep timeout, so the screen never
		// sleeps.
		Assert.Equal(10000, Application.targetFrameRate);
		Assert.Equal(-1, Screen.sleepTimeout);
		Host.SetKeyDown(KeyCode.Return);
		Step();
		// Return leaves the menu hidden and Menu shows it.
		Assert.False(g.V);
		Host.SetKeyDown(KeyCode.Menu);
		Step();
		Assert.True(g.V);
		Host.SetKeyDown(KeyCode.Escape);
		Step(1);
		// Escape loads the SS_Menu level after one second.
		Assert.Equal("SS_Menu", Application.loadedLevelName);
	}
}
