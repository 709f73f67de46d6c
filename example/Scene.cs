// The start-up objects as the game's first scene would hold them, built in code with no art.
using System.Collections.Generic;
using RacingGameKit;
using RacingGameKit.RGKCar.CarControllers;
using RacingGameKit.RGKCar;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

/// <summary>
/// Builds the first scene's objects in code and keeps handles to the parts that other code needs.
/// roots lists every top-level object made through root, and Program walks that list to find and
/// print objects.
/// </summary>
public class Scene
{
	/// <summary>
	/// Sizes both the garage's car list and the player car's skin list, so index i means the same
	/// car in both.
	/// </summary>
	const int CarCount = 14;
	public List<GameObject> roots = new List<GameObject>();
	public UserInterface ui;
	public LevelContainer levels;
	public Race_Manager raceManager;
	public LevelSelect levelSelect;
	public Garage garage;
	public RaceUIManager hud;
	public GameObject playerCar;
	public MobileUIController controls;
	public Transition transition;

	/// <summary>
	/// The order matters. menu reads levels for the pack count and the minimap, and raceManager for
	/// the player car, and track makes both. managers comes first so that its final loop activates
	/// only the manager roots.
	/// </summary>
	public static Scene Build()
	{
		var s = new Scene();
		s.managers();
		s.track();
		s.menu();
		return s;
	}

	/// <summary>
	/// Each root starts inactive, so the components added to it wake only after the caller has
	/// filled their fields and activated it.
	/// </summary>
	GameObject root(string name)
	{
		var go = new GameObject(name);
		go.SetActive(false);
		roots.Add(go);
		return go;
	}

	/// <summary>
	/// Passing false to SetParent keeps the new object's local transform. A child set active still
	/// stays out of the active hierarchy while any parent is inactive.
	/// </summary>
	static GameObject child(string name, GameObject parent, bool active = true)
	{
		var go = new GameObject(name);
		go.transform.SetParent(parent.transform, false);
		go.SetActive(active);
		return go;
	}

	static Text label(string name, GameObject parent, string text = "")
	{
		var t = child(name, parent).AddComponent<Text>();
		t.text = text;
		return t;
	}

	/// <summary>
	/// The caption goes in a child named "Label", and garageScreen looks up that name to reach the
	/// Buy caption.
	/// </summary>
	static GameObject button(string name, GameObject parent, string text, UnityAction click = null)
	{
		var go = child(name, parent);
		var b = go.AddComponent<Button>();
		if (click != null) b.onClick.AddListener(click);
		label("Label", go, text);
		return go;
	}

	/// <summary>
	/// An object that only shows or hides gets a short text, so that it shows in the printout.
	/// </summary>
	static GameObject sign(GameObject go, string text)
	{
		go.AddComponent<Text>().text = text;
		return go;
	}

	static Toggle toggle(string name, GameObject parent)
	{
		return child(name, parent).AddComponent<Toggle>();
	}

	static GameObject[] objects(GameObject parent, params string[] names)
	{
		var list = new GameObject[names.Length];
		for (int i = 0; i < names.Length; i++) list[i] = child(names[i], parent);
		return list;
	}

	/// <summary>
	/// The root takes the component's type name, so the prompt can reach it by its class name.
	/// </summary>
	T manager<T>() where T : Component
	{
		var go = root(typeof(T).Name);
		return go.AddComponent<T>();
	}

	void managers()
	{
		var local = manager<LocalDataManager>();
		local.bundleId = "com.example.racing";
		local.bundleVersion = "1.0";
		local.appName = "Racing";
		local.shortAppName = "Racing";
		manager<DataManager>();
		manager<SoundManager>();
		manager<AnalyticsManager>();
		manager<GlobalAdManager>();
		manager<SeltetorGoogleAnalytics>();
		manager<SocialManager>();
		var web = manager<WebManager>();
		web.moreGamesUrl = "http://localhost/games";
		web.gameName = "racing";
		var tm = manager<TransitionManager>();
		var t = child("Transition", tm.gameObject).AddComponent<Transition>();
		t.backGameObject = child("Back", t.gameObject, false);
		t.titleGameObject = child("Title", t.gameObject, false);
		t.loadGameObject = child("Load", t.gameObject, false);
		t.loadLabel = label("LoadLabel", t.loadGameObject);
		tm.transition = transition = t;
		// At this point roots holds only the manager objects, so they wake together after
		// LocalDataManager, WebManager and TransitionManager got their fields.
		foreach (var go in roots) go.SetActive(true);
	}

	void track()
	{
		var levelsRoot = root("Levels");
		levels = levelsRoot.AddComponent<LevelContainer>();
		// Five tracks, each a hidden object whose hidden Forward and Backward children carry its
		// waypoints.
		levels.trackArray = new LevelContainer.Track[5];
		for (int i = 0; i < levels.trackArray.Length; i++) {
			var tr = new LevelContainer.Track();
			tr.TrackObject = child("Track " + (i + 1), levelsRoot, false);
			tr.ForwardDirectionObject = direction("Forward", tr.TrackObject, i, 1);
			tr.BackwardDirectionObject = direction("Backward", tr.TrackObject, i, -1);
			levels.trackArray[i] = tr;
		}
		var types = new[] { LevelContainer.LevelSetup.RaceType.Circuit, LevelContainer.LevelSetup.RaceType.Knockout, LevelContainer.LevelSetup.RaceType.TimeAttack, LevelContainer.LevelSetup.RaceType.Circuit };
		// Level i uses track i % 4, alternates Forward and Backward, and has 2 + i % 2 laps. Level
		// 5, for example, is track 1, Backward, Knockout, with three laps.
		levels.LevelArray = new LevelContainer.LevelSetup[8];
		for (int i = 0; i < levels.LevelArray.Length; i++) {
			var l = new LevelContainer.LevelSetup();
			l.trackIndex = i % 4;
			l.direction = i % 2 == 0 ? LevelContainer.LevelSetup.Direction.Forward : LevelContainer.LevelSetup.Direction.Backward;
			l.raceType = types[i % 4];
			l.numberOfOpponents = 3;
			l.numberOfLaps = 2 + i % 2;
			l.timeTargetGold = 60;
			l.timeTargetSilver = 75;
			l.timeTargetBronze = 90;
			levels.LevelArray[i] = l;
		}

		var rm = root("_RaceManager");
		raceManager = rm.AddComponent<Race_Manager>();
		raceManager.racerContainer = child("Racers", rm);
		// Three opponents stand at x 0, 10 and 20, at z 20.
		for (int i = 0; i < 3; i++)
			child("Opponent " + (i + 1), raceManager.racerContainer).transform.position = new Vector3(10 * i, 0, 20);
		// Both roots wake only after their arrays and racer container are filled.
		levelsRoot.SetActive(true);
		rm.SetActive(true);
	}

	/// <summary>
	/// Each direction gets four waypoints in two rows: w % 2 picks the column, w / 2 the row, and
	/// sign mirrors z and the turn. On track 2 going forward, WP3 sits at (250, 0, 50), turned 270
	/// degrees.
	/// </summary>
	static GameObject direction(string name, GameObject trackObject, int track, int sign)
	{
		var go = child(name, trackObject, false);
		var d = go.AddComponent<TrackDirectionActivator>();
		d.WaypointContainer = child("Waypoints", go);
		for (int w = 0; w < 4; w++) {
			var wp = child("WP" + w, d.WaypointContainer).transform;
			wp.position = new Vector3(100 * track + 50 * (w % 2), 0, sign * 50 * (w / 2));
			wp.rotation = Quaternion.Euler(0, sign * 90 * w, 0);
		}
		// The spawn and start containers are left empty.
		d.SpawnPointContainer = child("Spawns", go);
		d.StartPointContainer = child("Start", go);
		return go;
	}

	void menu()
	{
		var canvas = root("Canvas");
		ui = canvas.AddComponent<UserInterface>();
		ui.audioListener = child("Camera", canvas).AddComponent<AudioListener>();
		ui.audioListener.enabled = false;
		ui.panelsContainer = child("Panels", canvas, false);
		ui.storePanel = child("Store", ui.panelsContainer, false);
		label("StoreTitle", ui.storePanel, "STORE");
		var anim = child("TransitionAnim", canvas, false).AddComponent<TransitionAnim>();
		anim.backGameObject = child("Back", anim.gameObject, false);
		anim.titleGameObject = child("Title", anim.gameObject, false);
		ui.transitionAnim = anim;
		// The order must match ScreenName, because screens is indexed by its values.
		ui.screens = new[] { title(canvas), levelSelectScreen(canvas), garageScreen(canvas), gameScreen(canvas) };
		canvas.SetActive(true);
		// One frame runs before Build returns, so the canvas components have had their first frame
		// before anything is printed.
		Host.Step(Program.FrameTime);
	}

	GameObject title(GameObject canvas)
	{
		var go = child("Title", canvas, false);
		var t = go.AddComponent<Titlescreen>();
		t.menuPanel = child("TitleMenu", go, false);
		button("Play", t.menuPanel, "PLAY", () => UserInterface.Instance.changeScreen(ScreenName.LevelSelect));
		// back returns to the title menu panel, and the settings, help and games panels all use it
		// to close.
		UnityAction back = () => ui.goToPanel(t.menuPanel);
		var settings = settingsPanel(go, back);
		button("Settings", t.menuPanel, "SETTINGS", () => ui.goToPanel(settings));

		var help = child("HelpPanel", go, false);
		var tutorial = help.AddComponent<TutorialPanel>();
		tutorial.moreGamesObject = sign(child("MoreGames", help), "MORE GAMES");
		tutorial.moreGamesObject2 = sign(child("MoreGames2", help), "MORE GAMES");
		// Exit first lets the tutorial panel run its own exit, then goes back.
		button("Exit", help, "EXIT", () => { tutorial.clickExit(); back(); });
		button("Help", t.menuPanel, "HELP", () => ui.goToPanel(help));

		var games = child("GamesPanel", go, false);
		var promotion = games.AddComponent<CrosspromotionPanel>();
		// The table starts with zero copies, so the thumb template stays hidden until the table's
		// number is raised.
		promotion.table = table(games, "Thumb", 0);
		var thumb = promotion.table.element.AddComponent<CrosspromotionButtonPanel>();
		thumb.image = thumb.gameObject.AddComponent<Image>();
		thumb.title = label("Title", thumb.gameObject);
		button("More", games, "MORE GAMES", () => WebManager.Instance.moreGamesClick("menu"));
		button("Close", games, "CLOSE", back);
		button("Games", t.menuPanel, "GAMES", () => ui.goToPanel(games));

		button("Like", t.menuPanel, "LIKE", () => PersistentLocalSingleton<SocialManager>.Instance.likePage());
		button("Tweet", t.menuPanel, "TWEET", () => PersistentLocalSingleton<SocialManager>.Instance.shareOnTwitter());
		return go;
	}

	static GameObject settingsPanel(GameObject screen, UnityAction back)
	{
		var go = child("SettingsPanel", screen, false);
		var s = go.AddComponent<Settings>();
		var group = go.AddComponent<ToggleGroup>();
		s.musicToggle = toggle("Music", go);
		s.soundToggle = toggle("Sound", go);
		s.useWheel = toggle("Wheel", go);
		s.useAccelerometer = toggle("Accelerometer", go);
		// Wheel and Accelerometer share a ToggleGroup, so switching one on switches the other off.
		s.useWheel.group = s.useAccelerometer.group = group;
		s.autoAcceleration = toggle("AutoAcceleration", go);
		s.showPedals = toggle("Pedals", go);
		s.sensitivityControl = child("Sensitivity", go).AddComponent<Slider>();
		button("ResetProgress", go, "RESET PROGRESS", s.resetProgress);
		button("Close", go, "CLOSE", back);
		return go;
	}

	GameObject levelSelectScreen(GameObject canvas)
	{
		var go = child("LevelSelect", canvas, false);
		levelSelect = go.AddComponent<LevelSelect>();
		levelSelect.packsObject = child("Packs", go);
		// Eight levels at four to a pack give two pack buttons.
		levelSelect.packsTable = table(levelSelect.packsObject, "Pack", levels.LevelArray.Length / 4);
		var pack = levelSelect.packsTable.element;
		pack.AddComponent<Button>();
		var pb = pack.AddComponent<PackButton>();
		pb.title = label("Title", pack);
		pb.locked = new[] { sign(child("Locked", pack), "LOCKED") };
		pb.free = objects(pack, "Free");

		levelSelect.levelsObject = child("LevelsPanel", go, false);
		// Four level buttons, matching the four levels per pack that DataManager counts with.
		levelSelect.levelsTable = table(levelSelect.levelsObject, "Level", 4);
		var level = levelSelect.levelsTable.element;
		level.AddComponent<Button>();
		var lb = level.AddComponent<LevelButton>();
		lb.title = label("Number", level);
		lb.trackIndexLabel = label("Track", level);
		lb.directionalLabel = label("Direction", level);
		lb.modeLabel = label("Mode", level);
		lb.lapsLabel = label("Laps", level);
		lb.opponentsLabel = label("Opponents", level);
		lb.locked = new[] { sign(child("Locked", level), "LOCKED") };
		lb.free = objects(level, "Free");
		// Unlock starts hidden, unlike the other parts of the level button.
		lb.unlockButton = sign(child("Unlock", level, false), "UNLOCK");
		lb.stars = table(level, "Star", 3);
		var star = lb.stars.element.AddComponent<CustomToggleElements>();
		star.on = new[] { sign(child("On", star.gameObject), "*") };
		star.off = objects(star.gameObject, "Off");
		// The tables hold their copies already, as the scene would.
		lb.stars.refresh();
		levelSelect.levelsTable.refresh();
		levelSelect.packsTable.refresh();
		// Both back buttons are named Back. When both are active, the prompt reaches the second
		// one as Back#2.
		button("Back", levelSelect.packsObject, "BACK", () => ui.changeScreen(ScreenName.Title));
		button("Back", levelSelect.levelsObject, "BACK", levelSelect.backToPanels);
		return go;
	}

	/// <summary>
	/// The table object takes the element's name plus "s", and its template starts hidden so only
	/// the copies show.
	/// </summary>
	static UIDynamicTable table(GameObject parent, string element, int number)
	{
		var t = child(element + "s", parent).AddComponent<UIDynamicTable>();
		t.element = child(element, t.gameObject, false);
		t.number = number;
		return t;
	}

	GameObject garageScreen(GameObject canvas)
	{
		var go = child("Garage", canvas, false);
		garage = go.AddComponent<Garage>();
		garage.menuPanel = child("GarageMenu", go, false);
		garage.leftButton = button("Left", garage.menuPanel, "<");
		garage.rightButton = button("Right", garage.menuPanel, ">");
		garage.buyButton = button("Buy", garage.menuPanel, "");
		garage.buyLabel = garage.buyButton.transform.Find("Label").GetComponent<Text>();
		garage.playButton = button("Race", garage.menuPanel, "RACE");
		garage.lockedCarPanel = child("LockedCar", garage.menuPanel, false);
		label("LockedLabel", garage.lockedCarPanel, "COMING SOON");
		button("Back", garage.menuPanel, "BACK", () => ui.changeScreen(ScreenName.LevelSelect));
		// The store panel's Close leads back to the garage menu.
		button("Close", ui.storePanel, "CLOSE", () => ui.goToPanel(garage.menuPanel));
		// The garage room and camera are roots, so they start inactive and are listed in roots.
		garage.garageObject = root("GarageRoom");
		garage.carsArray = new GameObject[CarCount];
		// Car i + 1 sits at index i and starts hidden.
		for (int i = 0; i < CarCount; i++) garage.carsArray[i] = child("Car " + (i + 1), garage.garageObject, false);
		garage.camera = root("GarageCamera").AddComponent<EVP.VehicleCameraController>();
		return go;
	}

	GameObject gameScreen(GameObject canvas)
	{
		var go = child("Game", canvas, false);
		var hudGo = child("HUD", go, false);
		hud = hudGo.AddComponent<RaceUIManager>();
		hud.speedLabel = label("Speed", hudGo);
		hud.currentLapLabel = label("Lap", hudGo);
		hud.maxLapLabel = label("Laps", hudGo);
		hud.currentPositionLabel = label("Position", hudGo);
		hud.maxPositionLabel = label("Racers", hudGo);
		hud.lapTimeMinutes = label("LapMinutes", hudGo);
		hud.lapTimeSeconds = label("LapSeconds", hudGo);
		hud.lapTimeFractions = label("LapFractions", hudGo);
		hud.lapTimeDots = new[] { label("LapDots", hudGo, ":") };
		hud.totalTimeMinutes = label("TotalMinutes", hudGo);
		hud.totalTimeSeconds = label("TotalSeconds", hudGo);
		hud.totalTimeFractions = label("TotalFractions", hudGo);
		hud.totalTimeDots = new[] { label("TotalDots", hudGo, ":") };
		hud.wrongWayIcon = sign(child("WrongWay", hudGo, false), "WRONG WAY");
		hud.startLightBases = child("StartLights", hudGo);
		// Four lights, each given an ON text. RaceKit's countdown sets CurrentCount to 1 through 4
		// and then 0.
		hud.startLights = objects(hud.startLightBases, "Light1", "Light2", "Light3", "Light4");
		foreach (var light in hud.startLights) sign(light, "ON");
		hud.CompletePanel = sign(child("Complete", hudGo, false), "COMPLETE");
		button("Continue", hud.CompletePanel, "CONTINUE", () => ui.changeScreen(ScreenName.LevelSelect));
		button("Menu", go, "MENU", () => ui.changeScreen(ScreenName.LevelSelect));
		// Facebook and Coins sit on the canvas, outside the Game screen.
		hud.Facebook = child("Facebook", canvas);
		hud.Coins = child("Coins", canvas);
		hud.minimap = minimap(hudGo);

		// Four hold-down buttons, which are the targets of the prompt's +Name and -Name.
		var controlsGo = child("Controls", hudGo);
		controls = controlsGo.AddComponent<MobileUIController>();
		controls.throttleButton = child("Throttle", controlsGo).AddComponent<IsPressedButton>();
		controls.brakeButton = child("Brake", controlsGo).AddComponent<IsPressedButton>();
		controls.leftButton = child("SteerLeft", controlsGo).AddComponent<IsPressedButton>();
		controls.rightButton = child("SteerRight", controlsGo).AddComponent<IsPressedButton>();

		// The car stays inactive while its parts are added and is set active once PlayerCar, the
		// race manager and RaceKit hold it. It still wakes only when the Game screen shows.
		playerCar = child("PlayerCar", go, false);
		playerCar.AddComponent<Rigidbody>();
		playerCar.AddComponent<RGKCar_Setup>();
		playerCar.AddComponent<Racer_Register>();
		playerCar.AddComponent<RGKCar_C2_MobileRace>();
		var skins = new CarSkinElement[CarCount];
		for (int i = 0; i < CarCount; i++) {
			skins[i] = child("Skin " + (i + 1), playerCar, false).AddComponent<CarSkinElement>();
			// Each skin carries a CoM child.
			child("CoM", skins[i].gameObject);
		}
		playerCar.AddComponent<PlayerCar>().cars = skins;
		// raceManager comes from track, which has to run before menu.
		raceManager.PlayerCarObject = playerCar;
		// RaceKit sits on the Game screen object, so its OnEnable restarts the race each time that
		// screen is shown.
		var kit = go.AddComponent<RaceKit>();
		kit.hud = hud;
		kit.car = playerCar.GetComponent<RGKCar_C2_MobileRace>();
		playerCar.SetActive(true);
		hudGo.SetActive(true);
		return go;
	}

	GameObject minimap(GameObject hudGo)
	{
		var go = child("Minimap", hudGo, false);
		go.AddComponent<RectTransform>().sizeDelta = new Vector2(200, 200);
		var map = go.AddComponent<NewMinimap>();
		map.mainBlip = blip("PlayerBlip");
		map.opponentBlip = blip("OpponentBlip");
		// One map entry per track, five here, each aimed at that track's object.
		map.mapBlips = new Transform[levels.trackArray.Length];
		for (int i = 0; i < map.mapBlips.Length; i++) {
			var mb = child("TrackMap " + (i + 1), go, false);
			mb.AddComponent<RectTransform>();
			mb.AddComponent<MapBlip>().target = levels.trackArray[i].TrackObject.transform;
			map.mapBlips[i] = mb.transform;
		}
		go.SetActive(true);
		return go;
	}

	/// <summary>
	/// A blip prefab: an active object outside the screens, as an asset would be.
	/// </summary>
	static Transform blip(string name)
	{
		// Made without root or child, so it has no parent and is not in roots; find and the
		// printout never reach it.
		var go = new GameObject(name);
		go.AddComponent<RectTransform>();
		go.AddComponent<Blip>();
		return go.transform;
	}
}
