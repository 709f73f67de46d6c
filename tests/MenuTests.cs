/*
 * Exercises the menu screens through SceneTest: each test builds the scene, clicks objects by name
 * or through Host, sets DataManager's saved values or the Host platform, steps the clock and
 * asserts on active objects, label texts and saved data. F looks an object up in the built scene,
 * and the asserts use its result as a bool, expecting true for objects the screen should show and
 * false for those it should not. L and A read the Text or the activeSelf of a named direct child
 * of a list entry, such as a pack or level button. MenuCrosspromotion also runs a local HTTP
 * server for the thumbnails that the WWW stub downloads.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Threading.Tasks;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests : SceneTest
{
	static DataManager D => DataManager.Instance;
	GameObject F(string n) => Program.find(scene, n);
	static string L(GameObject g, string n) => g.transform.Find(n).GetComponent<Text>().text;
	static bool A(GameObject g, string n) => g.transform.Find(n).gameObject.activeSelf;

	[Fact]
	public void LevelSelectPicksLevel()
	{
		Build();
		// Two stars on level 0: its star toggles below must read true, true, false, and level 1
		// becomes playable while level 2 stays shut.
		D.persistentObject.starsLevels[0] = 2;
		Click("Play"); Step(1);
		var ls = scene.levelSelect; var p = ls.packsTable.elementsList;
		Assert.Equal("PACK 02", L(p[1], "Title"));
		// Pack 2 shows its lock, while pack 1 shows the free mark and no lock.
		Assert.True(A(p[1], "Locked") && A(p[0], "Free") && !A(p[0], "Locked"));
		// Clicking the locked pack must not open the level list.
		Host.Click(p[1]); Step();
		Assert.False(ls.levelsObject.activeSelf);
		Host.Click(p[0]); Step();
		Assert.False(ls.packsObject.activeSelf);
		var l = ls.levelsTable.elementsList;
		// Level 0's labels joined in the order Number, Track, Direction, Mode, Laps, Opponents.
		Assert.Equal("01|1|Forward|Circuit|2|3", string.Join("|", new[] { "Number", "Track", "Direction", "Mode", "Laps", "Opponents" }.Select(n => L(l[0], n))));
		Assert.Equal("Backward|Knockout|3", L(l[1], "Direction") + "|" + L(l[1], "Mode") + "|" + L(l[1], "Laps"));
		Assert.Equal(new[] { true, true, false }, l[0].GetComponent<LevelButton>().stars.elementsList.Select(s => s.GetComponent<CustomToggleElements>().value));
		// Level 2 cannot be opened with these stars, so the screen stays on LevelSelect.
		Host.Click(l[2]); Step();
		Assert.Equal(ScreenName.LevelSelect, scene.ui.currentScreen);
		// Level 1 opens: currentLevel becomes the clicked index, and screen slot 2 replaces slot 1
		// within the step of 1.
		Host.Click(l[1]); Step(1);
		Assert.Equal(1, D.currentLevel);
		Assert.True(scene.ui.screens[2].activeSelf && !scene.ui.screens[1].activeSelf);
	}

	[Fact]
	public void LevelSelectVideoUnlocks()
	{
		Build();
		Click("Play"); Step(1);
		var ls = scene.levelSelect;
		Host.Click(ls.packsTable.elementsList[0]); Step(1);
		var l = ls.levelsTable.elementsList;
		// With no stars saved, level 1 offers the Unlock button over its lock, and level 0 is open
		// without one.
		Assert.True(A(l[1], "Unlock") && !A(l[0], "Unlock") && A(l[1], "Locked"));
		// Clicking a level that offers Unlock marks it active in DataManager and swaps its marks,
		// but stays on the level list and does not start the race.
		Host.Click(l[1]); Step();
		Assert.True(D.isLevelActive(0, 1) && A(l[1], "Free") && !A(l[1], "Unlock"));
		Assert.Equal(ScreenName.LevelSelect, scene.ui.currentScreen);
		// The first Back only returns from the level list to the pack list; the second leaves for
		// the Title screen.
		Click("Back");
		Assert.True(ls.packsObject.activeSelf && !ls.levelsObject.activeSelf);
		Click("Back"); Step(1);
		Assert.True(scene.ui.currentScreen == ScreenName.Title && F("TitleMenu"));
	}

	[Fact]
	public void GarageBuysAndRaces()
	{
		Build();
		D.currentCar = 1;
		scene.ui.changeScreen(ScreenName.Garage); Step(1);
		var g = scene.garage; var c = g.carsArray;
		// The garage shows only the car at currentCar and aims its camera at that car.
		Assert.True(c[1].activeSelf && !c[0].activeSelf && g.camera.target == c[1].transform);
		Assert.True(F("Buy") && !F("Race") && F("Left") && F("Right"));
		Assert.Equal("Buy for 20", g.buyLabel.text);
		// Paying the 20 on the label must leave 80, so the test relies on the built scene starting
		// with 100 diamonds.
		Click("Buy");
		Assert.True(D.persistentObject.boughtCars[1] && F("Race") && !F("Buy"));
		Assert.Equal(80, D.persistentObject.diamonds);
		Click("Left");
		// Car 0 is the first, so the Left button hides there; it is owned, so Race shows.
		Assert.True(c[0].activeSelf && !c[1].activeSelf && !F("Left") && g.camera.target == c[0].transform);
		Click("Race"); Step(1);
		Assert.Equal(ScreenName.Game, scene.ui.currentScreen);
	}

	[Fact]
	public void GarageLocksAndStore()
	{
		Build();
		D.currentCar = 11; D.persistentObject.diamonds = 10;
		// On WindowsPlayer car 11 is offered for racing without buying; after the switch to
		// Android the same car shows Buy, so the platform is read again when the shown car
		// changes.
		Host.platform = RuntimePlatform.WindowsPlayer;
		scene.ui.changeScreen(ScreenName.Garage); Step(1);
		Assert.True(F("Race") && !F("Buy"));
		Host.platform = RuntimePlatform.Android;
		Click("Right");
		Assert.True(F("LockedCar") && !F("Buy") && !F("Race") && F("Right"));
		// The second Right reaches the last car, so LockedCar stays and Right hides.
		Click("Right");
		Assert.True(F("LockedCar") && !F("Right"));
		Click("Left"); Click("Left");
		Assert.True(!F("LockedCar") && F("Buy"));
		// 10 diamonds are too few for car 11, so Buy opens the store panel, and neither diamonds
		// nor ownership change.
		Click("Buy");
		Assert.True(scene.ui.storePanel.activeSelf && !D.persistentObject.boughtCars[11]);
		Assert.Equal(10, D.persistentObject.diamonds);
		Click("Close");
		Assert.True(!scene.ui.storePanel.activeSelf && F("GarageMenu"));
		// Back from the garage returns to LevelSelect, not to Title.
		Click("Back"); Step(1);
		Assert.Equal(ScreenName.LevelSelect, scene.ui.currentScreen);
	}

	[Fact]
	public void MenuScreenChanges()
	{
		Build();
		Assert.True(scene.ui.audioListener.enabled && F("TitleMenu") && scene.ui.panelsContainer.activeSelf);
		var ta = scene.ui.transitionAnim.gameObject;
		// The next screen shows at once, with the transition animation running; after the step of
		// 1 below, the animation is off.
		Click("Play");
		Assert.True(scene.ui.screens[1].activeSelf && !scene.ui.screens[0].activeSelf && ta.activeSelf);
		scene.ui.changeScreen(ScreenName.Garage); Step(1);
		Assert.True(scene.ui.screens[1].activeSelf && !ta.activeSelf);
		// Turning the listener off before returning to Title checks that the title screen turns it
		// back on.
		scene.ui.audioListener.enabled = false;
		scene.ui.changeScreen(ScreenName.Title); Step();
		Assert.True(scene.ui.screens[0].activeSelf && scene.ui.audioListener.enabled && F("TitleMenu"));
	}

	[Fact]
	public void MenuLoadsScene()
	{
		Build();
		var tm = TransitionManager.Instance; var t = scene.transition; var seen = new List<string>();
		tm.navigateToScene("A");
		// Called while the first navigation holds the lock; the later check that level A loaded
		// shows that this call is dropped.
		tm.navigateToScene("B");
		Assert.True(t.gameObject.activeSelf && tm.isLocked);
		// Records each new label text over 20 steps of 0.1, 2 in all, so the expected list gives
		// the order of the dot animation, not how long each text lasts.
		for (int i = 0; i < 20; i++) { if (seen.LastOrDefault() != t.loadLabel.text) seen.Add(t.loadLabel.text); Host.Step(.1f); }
		Assert.Equal(new[] { "Loading ", "Loading .", "Loading ..", "Loading ..." }, seen);
		Assert.True(!t.gameObject.activeSelf && !tm.isLocked && Application.loadedLevelName == "A");
		// Once another level has loaded, the menu's UserInterface no longer exists.
		Assert.True(scene.ui == null);
	}

	[Fact]
	public void MenuNextCar()
	{
		Build();
		var c = new[] { new GameObject(), new GameObject() };
		Make<NextCar>().cars = c; Step();
		// Each GUI click at (640, 680), the horizontal centre of the stub's 1280-wide screen,
		// shows the other car; two clicks bring car 0 back.
		for (int i = 0; i < 2; i++) { Assert.True(c[i].activeSelf && !c[1 - i].activeSelf); Host.GuiClick(new Vector2(640, 680)); Step(); }
		Assert.True(c[0].activeSelf);
		// A click at (200, 95) hits a different GUI control, which loads the MafiaCity level
		// within a step of 2.
		Host.GuiClick(new Vector2(200, 95)); Step(2);
		Assert.Equal("MafiaCity", Application.loadedLevelName);
	}

	[Fact]
	public void MenuSettings()
	{
		Build();
		var o = D.persistentObject;
		// Saved values the panel must show on opening: music off, sensitivity 0.5, and one star
		// for ResetProgress to clear later.
		o.musicVolume = 0; o.steerSensitivity = .5f; o.starsLevels[0] = 1;
		Click("Settings");
		var s = F("SettingsPanel").GetComponent<Settings>();
		Assert.True(!s.musicToggle.isOn && s.soundToggle.isOn && s.useWheel.isOn && !s.useAccelerometer.isOn && !F("Pedals") && !F("TitleMenu"));
		Assert.Equal(.5f, s.sensitivityControl.value);
		// A second click on Accelerometer keeps it chosen, so the two control toggles never end up
		// both off.
		Click("Accelerometer"); Click("Accelerometer");
		Assert.True(!o.controlType && s.useAccelerometer.isOn && !s.useWheel.isOn && F("Pedals"));
		// The Pedals toggle shows only in accelerometer mode; turning it on sets autoAcceleration
		// and clears showPedals together.
		Click("Pedals");
		Assert.True(o.autoAcceleration && !o.showPedals && s.autoAcceleration.isOn);
		Click("Music"); Click("Sound");
		Assert.True(o.musicVolume == 1 && o.soundVolume == 0 && AudioController.GetCategoryVolume("Music") == 1 && AudioController.GetCategoryVolume("Sound") == 0);
		// The slider is set directly, with no click; the asserts expect the value saved in
		// steerSensitivity once Wheel has been clicked.
		s.sensitivityControl.value = .8f;
		Click("Wheel");
		Assert.True(o.controlType && o.steerSensitivity == .8f && !F("Pedals") && !s.useAccelerometer.isOn);
		Click("ResetProgress");
		Assert.Equal(0, o.starsLevels[0]);
		Click("Close");
		Assert.True(F("TitleMenu") && !F("SettingsPanel"));
		// Changed outside the panel; reopening Settings must show it, so the toggles are read from
		// saved data each time the panel opens.
		o.controlType = false;
		Click("Settings");
		Assert.True(s.useAccelerometer.isOn && !s.useWheel.isOn);
	}

	[Fact]
	public void MenuTutorialPanel()
	{
		Build();
		WebManager.Instance.cobrand = WebManager.Cobrands.y8;
		// Under the y8 cobrand the panel hides the first more-games object and shows the second,
		// even though the second starts inactive.
		var p = Make<TutorialPanel>(); var a = p.moreGamesObject = new GameObject(); var b = p.moreGamesObject2 = new GameObject(); b.SetActive(false);
		Step();
		Assert.True(!a.activeSelf && b.activeSelf);
		WebManager.Instance.cobrand = WebManager.Cobrands.simple;
		// The simple cobrand gives the opposite choice on the same two objects.
		var q = Make<TutorialPanel>(); q.moreGamesObject = a; q.moreGamesObject2 = b; a.SetActive(true); Step();
		Assert.True(a.activeSelf && !b.activeSelf);
		q.clickExit();
		Assert.False(q.gameObject.activeSelf);
		// The scene's own Help panel opens under the simple cobrand set above, so only MoreGames
		// shows.
		Click("Help");
		Assert.True(F("MoreGames") && !F("MoreGames2") && !F("TitleMenu"));
		Click("Exit");
		Assert.True(F("TitleMenu") && !F("HelpPanel"));
	}

	[Fact]
	public void MenuStorePieces()
	{
		// Kept inactive while the parts are wired; once active, the asserts expect the icon to
		// show texture 0.
		var go = new GameObject(); go.SetActive(false);
		var im = go.AddComponent<Image>(); var ia = go.AddComponent<ImageArray>();
		var tx = ia.textures = new[] { new Texture2D(1, 1), new Texture2D(2, 2), new Texture2D(3, 3) };
		var b = go.AddComponent<ItemButtonStore>(); b.icon = ia;
		b.currencyLabel = Make<Text>(); b.localPriceLabel = Make<Text>(); b.localPriceLabel.text = "x";
		go.SetActive(true);
		Assert.Same(tx[0], im.sprite.texture);
		// An empty price leaves the label's existing "x", and icon 7, past the last of three
		// textures, shows texture 2.
		b.setButton("$", "", 7);
		Assert.Equal("$x", b.currencyLabel.text + b.localPriceLabel.text);
		Assert.Same(tx[2], im.sprite.texture);
		var f = Make<PurchaseFailed>(); var fg = f.gameObject;
		// Cancel destroys the whole GameObject, which then compares equal to null.
		f.clickCancel();
		Assert.True(fg == null);
	}

	[Fact]
	public void MenuCrosspromotion()
	{
		// A fresh temporary folder, so the offline analytics queue read at the end holds only this
		// test's events.
		Host.persistentDataPath = Directory.CreateTempSubdirectory().FullName;
		Build();
		// Binding port 0 lets the OS pick a free port; the listener is stopped at once so that
		// HttpListener can take that port.
		var tl = new TcpListener(IPAddress.Loopback, 0); tl.Start(); var u = "http://127.0.0.1:" + ((IPEndPoint)tl.LocalEndpoint).Port + "/"; tl.Stop();
		var h = new HttpListener(); h.Prefixes.Add(u); h.Start();
		// The first 24 bytes of a PNG: signature, IHDR length and tag, then width 2 and height 3
		// as big-endian ints at offsets 16 and 20, which is all the WWW stub reads to size its
		// texture.
		byte[] png = { 0x89, 80, 78, 71, 13, 10, 26, 10, 0, 0, 0, 13, 73, 72, 68, 82, 0, 0, 0, 2, 0, 0, 0, 3 };
		// Serves the header for /t.png and a 404 for any other path; the 404 still carries the
		// bytes, so only its status makes thumb 2 fail. The loop ends when stopping the listener
		// makes GetContext throw, which the empty catch swallows.
		Task.Run(() => { try { for (;;) { var c = h.GetContext(); if (c.Request.Url.AbsolutePath != "/t.png") c.Response.StatusCode = 404; c.Response.Close(png, false); } } catch { } });
		var th = LocalDataManager.Instance.localData.crossPromotion.thumbs;
		th[0].image = th[1].image = u + "t.png"; th[2].image = u + "x";
		Click("Games");
		var bs = F("Thumbs").GetComponent<UIDynamicTable>().elementsList.Select(x => x.GetComponent<CrosspromotionButtonPanel>()).ToArray();
		// Steps at least 20 times and at most 300, with 10 ms sleeps for the background fetches,
		// until both good thumbs have sprites.
		for (int i = 0; i < 300 && (i < 20 || bs.Count(b => b.image.sprite) < 2); i++) { Step(); Thread.Sleep(10); }
		h.Stop();
		Assert.Equal("Game One|Game Two|Game Three", string.Join("|", bs.Select(b => b.title.text)));
		// The sprite spans the whole texture, whose 2x3 size came from the served header.
		Assert.Equal(new Rect(0, 0, 2, 3), bs[0].image.sprite.rect);
		Assert.Null(bs[2].image.sprite);
		// The name picks the second thumb clone; before the platform is set to iPhone it opens
		// th[1]'s googlePlay link, and the iPhone click on thumb 2 then opens its iTunes link.
		Click("Thumb(Clone)#2");
		Host.platform = RuntimePlatform.IPhonePlayer;
		Host.Click(bs[2].gameObject);
		Assert.Equal(new[] { th[1].link.googlePlay, th[2].link.iTunes }, Host.openedURLs);
		Click("Close");
		Assert.True(F("TitleMenu") && !F("GamesPanel"));
		var log = File.ReadAllText(Host.persistentDataPath + "/GUA-offline-queue.dat");
		// The clicks are logged as an Index event labelled _1 and a Link event carrying the
		// escaped URL, in the offline queue under persistentDataPath.
		Assert.Contains("ec=MoreGamesCrosspromotionButtonClick&ea=Index&el=_1", log);
		Assert.Contains("ea=Link&el=" + System.Uri.EscapeDataString(th[1].link.googlePlay), log);
	}

	[Fact]
	public void MenuLinks()
	{
		Build();
		var w = WebManager.Instance;
		// Shared start of the expected more-games links, kept verbatim with its quoted JavaScript;
		// utm_content then ends in simple|menu for the menu button and in cobrand|end once the y8
		// cobrand is set.
		var m = "http://localhost/games?utm_campaign=racing&utm_source=' + window.location.hostname.replace('www','') + '&utm_medium=game_referral&utm_content=";
		Click("Games"); Click("More");
		w.cobrand = WebManager.Cobrands.y8;
		// On WindowsWebPlayer the links go out as window.open scripts rather than opened URLs, so
		// openedURLs keeps only the earlier menu click.
		Host.platform = RuntimePlatform.WindowsWebPlayer;
		w.moreGamesClick("end"); w.cobrandClick();
		Assert.Equal(new[] { m + "simple|menu" }, Host.openedURLs);
		Assert.Equal(new[] { "window.open('" + m + "cobrand|end')", "window.open('http://www.y8.com/')" }, Host.evaluatedScripts);
	}
}
