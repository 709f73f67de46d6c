/*
 * Exercises race scenes, the HUD and car helper components through SceneTest. Race builds the
 * scene, stores its Race_Manager in rm, picks a pack and level in DataManager and switches to the
 * Game screen with a step of 1, so later asserts see the level's track and race settings. Tests
 * then set race values, car transforms or Host inputs, step the clock, and check HUD texts and
 * colours found by name through T and C, minimap placement and car controller outputs. Stand-alone
 * helpers are often added to an inactive GameObject, wired, then activated, so the asserts see
 * what they do on activation.
 */
using System.Linq;
using RacingGameKit;
using RacingGameKit.RGKCar;
using RacingGameKit.RGKCar.CarControllers;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class RaceTests : SceneTest
{
	Race_Manager rm;
	void Race(int pack, int level)
	{
		Build();
		rm = scene.raceManager;
		DataManager.Instance.currentPack = pack;
		DataManager.Instance.currentLevel = level;
		UserInterface.Instance.changeScreen(ScreenName.Game);
		Step(1);
	}
	/// <summary>
	/// Vectors count as equal within 1e-3, looser than Vector3's own == at 1e-5, and a failure
	/// message prints both.
	/// </summary>
	static void Near(Vector3 e, Vector3 a) => Assert.True(Vector3.Distance(e, a) < 1e-3f, e + " " + a);
	string T(string n) => Program.find(scene, n).GetComponent<Text>().text;
	Color C(string n) => Program.find(scene, n).GetComponent<Text>().color;

	[Fact]
	public void OpeningGameActivatesLevelTrack()
	{
		Race(0, 1);
		var tr = scene.levels.trackArray;
		// Of the five tracks only level 1's is active, and it runs backward, matching the Backward
		// label on level 1's button in the menu tests.
		Assert.Equal(new[] { 1 }, Enumerable.Range(0, 5).Where(i => tr[i].TrackObject.activeSelf));
		Assert.True(tr[1].BackwardDirectionObject.activeSelf);
		Assert.False(tr[1].ForwardDirectionObject.activeSelf);
		// Level 1 is a 3-lap knockout for 4 racers with KickLastRacerAfter2ndLast on.
		Assert.Equal((4, 3, RaceTypeEnum.LapKnockout, true), (rm.RacePlayers, rm.RaceLaps, rm.RaceType, rm.KickLastRacerAfter2ndLast));
		var d = tr[1].BackwardDirectionObject.GetComponent<TrackDirectionActivator>();
		// The race manager takes its containers from the active direction object, and the start
		// container also serves as the finish.
		Assert.Equal((d.WaypointContainer, d.SpawnPointContainer, d.StartPointContainer, d.StartPointContainer), (rm.Waypoints, rm.SpawnPoints, rm.StartPoint, rm.FinishPoint));
		UserInterface.Instance.changeScreen(ScreenName.LevelSelect);
		Step(1);
		Assert.False(tr[1].TrackObject.activeSelf);
		// Free drive ignores the chosen level: it uses track 4 forward for a single-lap circuit
		// without knockout.
		DataManager.Instance.isFreeDrive = true;
		UserInterface.Instance.changeScreen(ScreenName.Game);
		Step(1);
		Assert.True(tr[4].TrackObject.activeSelf && tr[4].ForwardDirectionObject.activeSelf);
		Assert.False(tr[1].TrackObject.activeSelf);
		Assert.Equal((1, RaceTypeEnum.Circuit, false), (rm.RaceLaps, rm.RaceType, rm.KickLastRacerAfter2ndLast));
	}

	[Fact]
	public void LevelsNormalisedAtAwake()
	{
		var go = new GameObject();
		go.SetActive(false);
		var lc = go.AddComponent<LevelContainer>();
		lc.trackArray = new LevelContainer.Track[2];
		// Inputs as trackIndex, opponents, gold, silver and bronze times, and race type, for a
		// container that has only two tracks.
		var ta = LevelContainer.LevelSetup.RaceType.TimeAttack;
		(int, int, int, int, int, LevelContainer.LevelSetup.RaceType)[] v = { (-1, 4, 10, 15, 22, ta), (7, 2, 30, 30, 30, ta), (0, 0, 1, 1, 1, 0), (1, 9, 1, 1, 1, 0) };
		lc.LevelArray = v.Select(x => new LevelContainer.LevelSetup { trackIndex = x.Item1, numberOfOpponents = x.Item2, timeTargetGold = x.Item3, timeTargetSilver = x.Item4, timeTargetBronze = x.Item5, raceType = x.Item6 }).ToArray();
		go.SetActive(true);
		// Track indices are clamped to 0 and 1; time attack gets 0 opponents while other modes are
		// held between 1 and 5. The time attack targets fit a rule of gold at least 20 and each
		// later target at least 5 above the one before: 10, 15, 22 becomes 20, 25, 30, and 30, 30,
		// 30 becomes 30, 35, 40.
		Assert.Equal(new[] { (0, 0, 20, 25, 30), (1, 0, 30, 35, 40), (0, 1, 1, 1, 1), (1, 5, 1, 1, 1) },
			lc.LevelArray.Select(l => (l.trackIndex, l.numberOfOpponents, l.timeTargetGold, l.timeTargetSilver, l.timeTargetBronze)));
	}

	[Fact]
	public void HudShowsRace()
	{
		Race(0, 1);
		// The race values set next: 83.457 s total shows as 01:23:45 and 3725.995 s lap as
		// 02:05:99, so fractions are hundredths cut, not rounded, and 62 lap minutes show as 02.
		var h = scene.hud;
		(rm.playerStanding, rm.totalRacers, rm.playerCurrentLap, rm.TimeTotal, rm.TimeCurrent) = (4, 4, 2, 83.457f, 3725.995f);
		// 88.4 km/h shows as 088, three digits with leading zeros.
		scene.playerCar.GetComponent<RGKCar_Engine>().SpeedAsKM = 88.4f;
		Step();
		Assert.Equal(new[] { "4", "4", "2", "01", "23", "45", "02", "05", "99", "088" },
			new[] { h.currentPositionLabel, h.maxPositionLabel, h.currentLapLabel, h.totalTimeMinutes, h.totalTimeSeconds, h.totalTimeFractions, h.lapTimeMinutes, h.lapTimeSeconds, h.lapTimeFractions, h.speedLabel }.Select(t => t.text));
		// Last place of four shows in red, and second place turns the label back to white.
		Assert.Equal(Color.red, C("Position"));
		rm.playerStanding = 2;
		Step();
		Assert.Equal(Color.white, C("Position"));
		// At count 3 the third light is on and the fourth off, and the Laps label reads level 1's
		// 3 laps.
		h.CurrentCount = 3;
		h.StartLightUpdate();
		Assert.Equal(new[] { true, false }, h.startLights.Skip(2).Select(l => l.activeSelf));
		Assert.Equal("3", T("Laps"));
		// At count 0 the light bases hide along with the lights.
		h.CurrentCount = 0;
		h.StartLightUpdate();
		Assert.False(h.startLightBases.activeSelf || h.startLights[1].activeSelf);
		h.ShowWrongWay(true);
		Assert.True(h.wrongWayIcon.activeSelf);
	}

	[Fact]
	public void HudCountsDownToMedals()
	{
		Race(0, 2);
		// In this level's mode the position reads 0, and the position and lap labels are grey.
		Assert.Equal(("0", Color.grey, Color.gray), (T("Position"), C("Position"), C("LapMinutes")));
		// The clock counts down to the next medal target: 30 left at 30, 13 at 62 and 0.5 at 89.5,
		// which fit targets of 60, 75 and 90, each with its own colour on the dots.
		var cases = new[] { (30f, "00:30:00", new Color(1, 212 / 255f, 142 / 255f)), (62f, "00:13:00", new Color(1, 182 / 255f, 63 / 255f)), (89.5f, "00:00:50", new Color(183 / 255f, 113 / 255f, 0)) };
		foreach (var (t, s, c) in cases)
		{
			rm.TimeTotal = t;
			Step();
			Assert.Equal(s, T("TotalMinutes") + ":" + T("TotalSeconds") + ":" + T("TotalFractions"));
			Assert.Equal(c, C("TotalDots"));
			Assert.False(scene.hud.CompletePanel.activeSelf);
		}
		// At 91, past the last target, the complete panel opens.
		rm.TimeTotal = 91;
		Step();
		Assert.True(scene.hud.CompletePanel.activeSelf);
		// Hidden by hand, the panel is not reopened by the next step.
		scene.hud.CompletePanel.SetActive(false);
		Step();
		Assert.False(scene.hud.CompletePanel.activeSelf);
		scene.hud.CompletePanel.SetActive(true);
		Click("Continue"); Step(1);
		Assert.Equal(ScreenName.LevelSelect, scene.ui.currentScreen);
	}

	[Fact]
	public void MinimapBlipsFollowPlayer()
	{
		Race(0, 1);
		var m = scene.hud.minimap;
		scene.hud.CurrentCount = 4;
		scene.hud.StartLightUpdate();
		var car = scene.playerCar.transform;
		// Places the player at x 1 facing 90° and the first opponent at (2, 0, 2); the first blip
		// below is expected to turn 90° on z with the car.
		var opp = rm.racerContainer.transform.GetChild(0);
		(car.position, car.rotation, opp.position) = (new Vector3(1, 0, 0), Quaternion.Euler(0, 90, 0), new Vector3(2, 0, 2));
		Step(); Step();
		var b = m.GetComponentsInChildren<Blip>();
		// As many blips as level 1's four racers, and only the minimap child for track 1 shows.
		Assert.Equal(4, b.Length);
		Assert.Equal(new[] { 1 }, Enumerable.Range(0, 5).Where(i => m.transform.GetChild(i).gameObject.activeSelf));
		Near(new Vector3(-20, 10), b[0].MyRectTransform.localPosition);
		Assert.Equal(90, b[0].MyRectTransform.localEulerAngles.z, 3);
		Near(new Vector3(10, 10, 1), b[0].MyRectTransform.localScale);
		Near(new Vector3(-100, 90), b[1].MyRectTransform.localPosition);
		Near(Vector3.zero, b[3].MyRectTransform.localPosition);
		Near(new Vector3(0, -10), m.transform.GetChild(1).localPosition);
		UserInterface.Instance.changeScreen(ScreenName.LevelSelect);
		Step(1);
		// Leaving the race removes every blip, inactive ones included.
		Assert.Empty(m.GetComponentsInChildren<Blip>(true));
	}

	[Fact]
	public void MinimapPanelTurnsWithPlayer()
	{
		Race(0, 1);
		var go = new GameObject();
		go.SetActive(false);
		var p = go.AddComponent<MinimapPanel>();
		p.maskPanel = new GameObject().transform;
		p.opponentIconPrefab = new GameObject().transform;
		p.trackMaps = Enumerable.Range(0, 3).Select(i => new GameObject()).ToArray();
		// Every map gets ratio 2 and offset (3, 4) so that the expected position below can be
		// traced; the player sits at x 1 facing 90°.
		p.parameters = p.trackMaps.Select(i => new MinimapPanel.MapParameters { mapRatioPan = 2, mapOffsetPan = new Vector2(3, 4) }).ToArray();
		(scene.playerCar.transform.position, scene.playerCar.transform.rotation) = (new Vector3(1, 0, 0), Quaternion.Euler(0, 90, 0));
		go.SetActive(true);
		Step();
		Assert.Equal(new[] { false, true, false }, p.trackMaps.Select(t => t.activeSelf));
		// (-4, 5) fits the player's (x, z) of (1, 0) scaled by 2, offset by (3, 4), negated to
		// (-5, -4) and turned 90° with the car.
		Near(new Vector3(-4, 5), p.trackMaps[1].transform.localPosition);
		Assert.Equal(90, p.trackMaps[1].transform.localEulerAngles.z, 3);
		// Three icons under the mask, matching level 1's three opponents besides the player.
		Assert.Equal(3, p.maskPanel.childCount);
		Near(new Vector3(40, -18), p.maskPanel.GetChild(1).localPosition);
		// Disabling the panel removes the icons it added.
		go.SetActive(false);
		Step();
		Assert.Equal(0, p.maskPanel.childCount);
	}

	[Fact]
	public void CarHoldsThenStartsThenCoasts()
	{
		Race(0, 1);
		var c = scene.playerCar.GetComponent<RGKCar_C2_MobileRace>();
		var e = c.CarEngine;
		DataManager.Instance.persistentObject.autoAcceleration = true;
		Step();
		// Before the start the car is held: full handbrake, gear 1, manual gearbox and no
		// throttle, even with autoAcceleration on.
		Assert.Equal((1f, 1, false, 0f), (c.handbrake, e.CurrentGear, c.CarSetup.EngineData.Automatic, c.throttle));
		rm.IsRaceStarted = true;
		Step();
		// The start releases the handbrake, engages gear 2 under the automatic gearbox, and
		// auto-acceleration gives full throttle.
		Assert.Equal((0f, 2, true, 1f), (c.handbrake, e.CurrentGear, c.CarSetup.EngineData.Automatic, c.throttle));
		// A later gear change is kept, so gear 2 is set at the start rather than on every step.
		e.CurrentGear = 4;
		Step();
		Assert.Equal(4, e.CurrentGear);
		// After finishing the car coasts: half handbrake, gear 1, and throttle and steering ignore
		// the input.
		c.GetComponent<Racer_Register>().IsRacerFinished = true;
		Host.SetAxis("Horizontal", 1);
		Step();
		Assert.Equal((0.5f, 1, 0f, 0f), (c.handbrake, e.CurrentGear, c.throttle, c.steer));
	}

	[Fact]
	public void RaceStartsAfreshOnAnotherTrack()
	{
		Race(0, 0);
		var c = scene.playerCar.GetComponent<RGKCar_C2_MobileRace>();
		var lights = scene.hud.startLights;
		// The first step of 0.5 lights one lamp and each step of 1 lights the next, so all four
		// are on after 3.5 and the race starts on the following step.
		for (int i = 1; i <= 4; i++) {
			Step(i == 1 ? .5f : 1);
			Assert.Equal(Enumerable.Range(0, 4).Select(n => n < i), lights.Select(l => l.activeSelf));
		}
		// Level 0 runs 2 laps, the count its level-select button shows.
		Assert.Equal("2", T("Laps"));
		Step(1);
		Assert.True(rm.IsRaceStarted && !scene.hud.startLightBases.activeSelf);
		Host.Press(scene.controls.throttleButton.gameObject);
		Step(1);
		var speed = c.CarEngine.SpeedAsKM;
		// After a step of 1 with throttle held, the total timer reads 01 and the car passes 15
		// km/h; the failure message shows the speed label.
		Assert.True(T("TotalSeconds") == "01" && speed > 15, T("Speed"));
		Host.Release(scene.controls.throttleButton.gameObject);
		Step(.5f);
		// Coasting for 0.5 loses between 1 and 4 km/h; braking for 0.5 more brings the label to
		// 000.
		Assert.InRange(speed - c.CarEngine.SpeedAsKM, 1, 4);
		Host.Press(scene.controls.brakeButton.gameObject);
		Step(.5f);
		Assert.Equal("000", T("Speed"));
		// Going back to the menu and into level 1 must reset the race: timer 0, car stopped and
		// held in gear 1, countdown restarted with one lamp lit after 1.5.
		Click("Menu"); Step(1);
		DataManager.Instance.currentLevel = 1;
		UserInterface.Instance.changeScreen(ScreenName.Game);
		Step(1.5f);
		Assert.Equal((false, 0f, "000", 1f, 1), (rm.IsRaceStarted, rm.TimeTotal, T("Speed"), c.handbrake, c.CarEngine.CurrentGear));
		Assert.True(scene.hud.startLightBases.activeSelf && lights[0].activeSelf && !lights[1].activeSelf);
		Step(4);
		Assert.Equal((0f, 2), (c.handbrake, c.CarEngine.CurrentGear));
		// Recovery next to waypoint 1 puts the car at that waypoint plus (0.1, 0.1, 0).
		var wp = rm.Waypoints.transform.GetChild(1);
		c.transform.position = wp.position + new Vector3(1, 0, 1);
		c.RecoverCar();
		Near(wp.position + new Vector3(0.1f, 0.1f, 0), c.transform.position);
	}

	[Fact]
	public void PedalsAndSteeringMix()
	{
		Race(0, 1);
		rm.IsRaceStarted = true;
		var c = scene.playerCar.GetComponent<RGKCar_C2_MobileRace>();
		var u = scene.controls;
		var po = DataManager.Instance.persistentObject;
		Host.Press(u.throttleButton.gameObject);
		Host.Press(u.rightButton.gameObject);
		// Button and axis both steer right, giving full steer 1.
		Host.SetAxis("Horizontal", 1);
		Step();
		Assert.Equal((1f, 0f, 1f), (c.throttle, c.brake, c.steer));
		Host.Release(u.throttleButton.gameObject);
		Host.SetAxis("Brake", 1);
		// The still-held right button and the axis at -1 cancel, so steer is 0, and the brake axis
		// gives full brake.
		Host.SetAxis("Horizontal", -1);
		Step();
		Assert.Equal((0f, 1f, 0f), (c.throttle, c.brake, c.steer));
		// In reverse gear the pedals swap: the brake input drives throttle, and below, the
		// throttle input becomes brake.
		c.CarEngine.CurrentGear = -1;
		Step();
		Assert.Equal((1f, 0f), (c.throttle, c.brake));
		Host.SetAxis("Brake", 0);
		Host.SetAxis("Throttle", 1);
		po.controlType = false;
		po.steerSensitivity = 2;
		Host.acceleration = new Vector3(0.2f, 0, 0);
		c.steeringSpeed = 0.5f;
		Step();
		Assert.Equal((0f, 1f), (c.throttle, c.brake));
		Assert.Equal(-0.3f, c.steer, 4);
		Host.SetAxis("Throttle", 0);
		Host.Release(u.brakeButton.gameObject);
		// With autoAcceleration and a forward gear, full throttle comes with no pedal input.
		po.autoAcceleration = true;
		c.CarEngine.CurrentGear = 3;
		Step();
		Assert.Equal((1f, 0f), (c.throttle, c.brake));
	}

	[Fact]
	public void RecoverCarOnNearestWaypoint()
	{
		Race(0, 1);
		var c = scene.playerCar.GetComponent<RGKCar_C2_MobileRace>();
		var rb = c.GetComponent<Rigidbody>();
		// The car is put off the track beside waypoint 2 and left moving, so recovery must both
		// move it and stop it.
		var wp = rm.Waypoints.transform.GetChild(2);
		(c.transform.position, rb.velocity, rb.angularVelocity) = (wp.position + new Vector3(3, 0, 2), Vector3.one, Vector3.one);
		c.RecoverCar();
		Near(wp.position + new Vector3(0.1f, 0.1f, 0), c.transform.position);
		// The car is turned to face along the waypoint.
		Near(wp.forward, c.transform.forward);
		Assert.Equal((Vector3.zero, Vector3.zero), (rb.velocity, rb.angularVelocity));
		var skin = c.transform.GetChild(0).gameObject;
		// Right after recovery the skin and its child are on layer 8, while the car's own object
		// stays on 0.
		Assert.Equal((0, 8, 8), (c.gameObject.layer, skin.layer, skin.transform.GetChild(0).gameObject.layer));
		// The skin is still on 8 at 6.9 and on 9 by 7.1, so the switch falls between those times.
		Step(6.9f);
		Assert.Equal(8, skin.layer);
		Step(0.2f);
		Assert.Equal((0, 9), (c.gameObject.layer, skin.layer));
		Vector3 a = Vector3.zero, b = new Vector3(10, 0, 0);
		// NearestPoint projects onto the infinite line through a and b, so (15, 3, 0) lands at x
		// 15, past b; NearestPointStrict clamps to the segment, giving b, a for a point before a,
		// and (4, 0, 0) inside it.
		Near(new Vector3(15, 0, 0), RGKCar_C2_MobileRace.NearestPoint(a, b, new Vector3(15, 3, 0)));
		Near(b, RGKCar_C2_MobileRace.NearestPointStrict(a, b, new Vector3(15, 3, 0)));
		Near(a, RGKCar_C2_MobileRace.NearestPointStrict(a, b, new Vector3(-5, 3, 0)));
		Near(new Vector3(4, 0, 0), RGKCar_C2_MobileRace.NearestPointStrict(a, b, new Vector3(4, 3, 0)));
	}

	[Fact]
	public void ChosenSkinAndMaterials()
	{
		Build();
		DataManager.Instance.currentCar = 3;
		UserInterface.Instance.changeScreen(ScreenName.Game);
		Step(1);
		var k = scene.playerCar.GetComponent<PlayerCar>().cars;
		Assert.Equal(new[] { 3 }, Enumerable.Range(0, k.Length).Where(i => k[i].gameObject.activeSelf));
		// The chosen skin's centre of mass is the object named CoM; a bare new skin has none.
		Assert.Equal("CoM", k[3].centerOfMass.name);
		Assert.Null(Make<CarSkinElement>().centerOfMass);
		var go = new GameObject();
		go.SetActive(false);
		var sc = go.AddComponent<CarSkinContainer>();
		sc.cars = new[] { Make<CarSkinElement>(), Make<CarSkinElement>() };
		// The container shows the skin at currentCar when it is activated.
		DataManager.Instance.currentCar = 1;
		go.SetActive(true);
		Assert.Equal((false, true), (sc.cars[0].gameObject.activeSelf, sc.cars[1].gameObject.activeSelf));
		var sm = Make<CarSkinMaterial>();
		sm.spotLight = new GameObject();
		var ms = new[] { new Material(), new Material(), new Material() };
		sm.objects = new[] { Make<Renderer>(), Make<Renderer>() }.Select(r => new CarSkinMaterial.GameObjectMaterial { gameObject = r.gameObject, materials = ms }).ToArray();
		// Material 2 goes to every listed object and turns the spot light on; material 1 turns it
		// off.
		sm.setMaterial(2);
		Assert.All(sm.objects, o => Assert.Same(ms[2], o.gameObject.GetComponent<Renderer>().sharedMaterial));
		Assert.True(sm.spotLight.activeSelf);
		sm.setMaterial(1);
		Assert.Same(ms[1], sm.objects[1].gameObject.GetComponent<Renderer>().sharedMaterial);
		Assert.False(sm.spotLight.activeSelf);
	}

	[Fact]
	public void CarHelpers()
	{
		var sr = Make<CarSelfRighting>();
		sr.gameObject.AddComponent<Rigidbody>();
		var t = sr.transform;
		t.rotation = Quaternion.Euler(0, 30, 180);
		// Upside down, the car is not yet righted at 2.9; after 3.1 and one more step of 1 it
		// stands at height 1 with its 30° heading kept.
		Step(2.9f);
		Assert.True(t.up.y < 0);
		Step(0.2f); Step(1);
		Assert.Equal((1f, 30f), (t.position.y, System.MathF.Round(t.eulerAngles.y)));
		Assert.True(t.up.y > 0.99f);
		var sh = Make<CarShadow>();
		sh.transform.SetParent(t, false);
		// The shadow keeps only the parent's yaw: tilting the parent to (20, 45, 10) leaves it at
		// (0, 45, 0).
		t.rotation = Quaternion.Euler(20, 45, 10);
		Step();
		Near(new Vector3(0, 45, 0), sh.transform.eulerAngles);
		var go = new GameObject();
		go.transform.localPosition = Vector3.one;
		var rb = go.AddComponent<Rigidbody>();
		// ObjectResetPos keeps the local position the object had when added, (1, 1, 1); after a
		// move, disabling and enabling restores it and zeroes the velocity.
		go.AddComponent<ObjectResetPos>();
		(go.transform.localPosition, rb.velocity) = (Vector3.up, Vector3.up);
		go.SetActive(false); go.SetActive(true);
		Assert.Equal((Vector3.one, Vector3.zero), (go.transform.localPosition, rb.velocity));
		var pc = new GameObject();
		pc.SetActive(false);
		// The container lists only children with PoliceCar, skipping the plain child, and turns
		// them on even though they start inactive.
		var a = Make<PoliceCar>().transform; a.SetParent(pc.transform); a.gameObject.SetActive(false);
		new GameObject().transform.SetParent(pc.transform);
		var pcc = pc.AddComponent<PoliceCarContainer>();
		pc.SetActive(true);
		Assert.Equal(new[] { a }, pcc.policeCars);
		Assert.True(a.gameObject.activeSelf);
		var col = Make<Collider>();
		// (BindingFlags)36 is Instance | NonPublic, to call the non-public OnTriggerEnter; the
		// touching collider's object is destroyed by the next step.
		typeof(ColliderTrigger).GetMethod("OnTriggerEnter", (System.Reflection.BindingFlags)36).Invoke(Make<ColliderTrigger>(), new object[] { col });
		Step();
		Assert.True(col.gameObject == null);
		var cam = Make<Camera>();
		// Asks for a cull distance of 50 on layer 9 only.
		var lc = cam.gameObject.AddComponent<LayerCulling>();
		(lc.layer1Index, lc.layer1Distance) = (9, 50);
		Step();
		// A sum of 50 with layer 9 at 50 shows that the other layers add nothing.
		Assert.Equal(50, cam.layerCullDistances.Sum());
		Assert.Equal(50, cam.layerCullDistances[9]);
	}

	[Fact]
	public void VisualHelpers()
	{
		var ps = Make<ParkingSpot>();
		var m = new Material();
		m.SetColor("_TintColor", new Color(1, 1, 1, 0.8f));
		var r = ps.gameObject.AddComponent<Renderer>();
		r.sharedMaterial = m;
		var ac = ps.gameObject.AddComponent<AlphaCollector>();
		ac.alpha = 0.5f;
		// The collector scales the material's tint alpha: 0.8 × 0.5 = 0.4.
		Assert.Equal(0.4f, r.material.GetColor("_TintColor").a, 4);
		(ps.focusGameObject, ps.disabledGameObject) = (new GameObject(), new GameObject());
		// Focus brings the alpha back to the material's 0.8 and swaps the focus and disabled
		// objects.
		ps.setFocus(true);
		Assert.Equal((0.8f, true, false), (r.material.GetColor("_TintColor").a, ps.focusGameObject.activeSelf, ps.disabledGameObject.activeSelf));
		var img = Make<Image>();
		img.gameObject.SetActive(false);
		var sa = img.gameObject.AddComponent<SetAlpha>();
		sa.alpha = 0.3f;
		img.gameObject.SetActive(true);
		Assert.Equal(0.3f, img.color.a);
		// With onEnable off, enabling again leaves the alpha at 1.
		sa.onEnable = false;
		img.color = Color.white;
		img.gameObject.SetActive(false); img.gameObject.SetActive(true);
		Assert.Equal(1f, img.color.a);
		var f = img.gameObject.AddComponent<FramesAnimationUI>();
		f.textures = Enumerable.Range(0, 3).Select(i => new Texture2D(1, 1) { name = "" + i }).ToArray();
		int ends = 0;
		// Plays n frames, one step of the animation's delay each, and returns the texture names
		// shown in order.
		string Play(int n) => string.Concat(Enumerable.Range(0, n).Select(i => { Step(f.delay); return img.sprite.texture.name; }));
		f.play(false);
		Step();
		// Backward play from the last frame wraps round: 2, 1, 0, then 2 again.
		Assert.Equal("2102", Play(4));
		f.play(true);
		Assert.Equal("0120", Play(4));
		f.loop = false;
		f.play(true, () => ends++);
		// Without loop the animation holds on frame 2 and calls the end action once, not on each
		// later step.
		Assert.Equal("1222", Play(4));
		Assert.Equal(1, ends);
		var go = new GameObject();
		go.SetActive(false);
		var pb = go.AddComponent<ParkingBar>();
		pb.timerLabel = Make<Text>();
		pb.timerLabel.text = "12";
		go.SetActive(true);
		// The bar clears its timer text when enabled.
		Assert.Equal("", pb.timerLabel.text);
		go.SetActive(false);
		var sd = go.AddComponent<SetDisabledChildren>();
		// A null entry is allowed; the real child is turned off on enable.
		sd.childrenGameObjects = new[] { new GameObject(), null };
		go.SetActive(true);
		Assert.False(sd.childrenGameObjects[0].activeSelf);
	}
}
