/*
 * Drives the race HUD. OnEnable sets the timer and position colours for the current level's race
 * type and resets the start lights. Update pulls standing, lap, times and speed from Race_Manager
 * every frame. StartLightUpdate is called once per countdown step and can start the minimap. In
 * time attack, the total timer counts down to the next medal target and opens the complete panel
 * once the bronze target is passed.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using RacingGameKit;
using RacingGameKit.RGKCar;
using RacingGameKit.RGKCar.CarControllers;
using RacingGameKit.RGKCar.CarPhysics;

public class RaceUIManager : CustomUnitySingleton<RaceUIManager> {
	public Text speedLabel;
	public Text currentLapLabel;
	public Text maxLapLabel;
	public Text currentPositionLabel;
	public Text maxPositionLabel;
	public Text lapTimeMinutes;
	public Text lapTimeSeconds;
	public Text lapTimeFractions;
	public Text[] lapTimeDots;
	public Text totalTimeMinutes;
	public Text totalTimeSeconds;
	public Text totalTimeFractions;
	public Text[] totalTimeDots;
	public GameObject wrongWayIcon;
	internal bool ShowCountdownWindow;
	internal MonoBehaviour GameUIComponent;
	internal int CurrentCount = 0;
	public GameObject minimap;
	public GameObject startLightBases;
	public GameObject[] startLights;
	internal bool RaceFinished;
	public GameObject CompletePanel;
	public GameObject Facebook;
	public GameObject Coins;
	//For Time attack
	internal int timeAttackResult;
	
	void OnEnable () {
		Facebook.gameObject.SetActive (false);
		Coins.gameObject.SetActive (false);
		// Uses 4 instead of 0, so a first time past bronze still opens the complete panel.
		timeAttackResult = 4;
		ChangeTimerColor(Color.white);

		//TimeTarget
		if (CustomUnitySingleton<LevelContainer>.Instance.LevelArray [DataManager.Instance.currentLevelNormal].raceType == LevelContainer.LevelSetup.RaceType.TimeAttack) {
			// Before the race starts, the time attack timer shows the gold target.
			FormatTotalTime (CustomUnitySingleton<LevelContainer>.Instance.LevelArray [DataManager.Instance.currentLevelNormal].timeTargetGold);
			ChangeTimerColor (Color.green);
			
			lapTimeMinutes.color = Color.gray;
			lapTimeSeconds.color = Color.gray;
			lapTimeFractions.color = Color.gray;
			for (int i = 0; i < lapTimeDots.Length; i++) {
				lapTimeDots [i].color = Color.gray;
			}
		} else {
			ChangeTimerColor(Color.white);

			lapTimeMinutes.color = Color.white;
			lapTimeSeconds.color = Color.white;
			lapTimeFractions.color = Color.white;
			for (int i = 0; i < lapTimeDots.Length; i++) {
				lapTimeDots [i].color = Color.white;
			}
		}

		//Starting Lights
		startLightBases.SetActive (true);
		for (int i = 0; i < startLights.Length; i++) {
			startLights [i].SetActive (false);
		}

		if (CustomUnitySingleton<LevelContainer>.Instance.LevelArray [DataManager.Instance.currentLevelNormal].raceType == LevelContainer.LevelSetup.RaceType.TimeAttack) {
			currentPositionLabel.color = Color.grey;
			maxPositionLabel.color = Color.grey;
			// Update does not write these labels in time attack, so the zeros remain.
			currentPositionLabel.text = "0";
			maxPositionLabel.text = "0";
		} else {
			currentPositionLabel.color = Color.white;
			maxPositionLabel.color = Color.white;
		}
	}

	void OnDisable () {
		// Shows again the two objects that OnEnable hid.
		Facebook.gameObject.SetActive (true);
		Coins.gameObject.SetActive (true);
	}

	void Update () {
		if (Race_Manager.Instance.RaceType != RaceTypeEnum.TimeAttack) {
			currentPositionLabel.text = Race_Manager.Instance.playerStanding.ToString ();
			if (Race_Manager.Instance.RaceType == RaceTypeEnum.LapKnockout) {
				maxPositionLabel.text = Race_Manager.Instance.totalRacers.ToString ();
				// In lap knockout, the player shows red while in last place, where standing equals
				// the racer count.
				if (Race_Manager.Instance.totalRacers == Race_Manager.Instance.playerStanding) {
					currentPositionLabel.color = Color.red;
				} else {
					currentPositionLabel.color = Color.white;
				}
			} else {
				maxPositionLabel.text = Race_Manager.Instance.RacePlayers.ToString ();
			}
		}

		currentLapLabel.text = Race_Manager.Instance.playerCurrentLap.ToString ();
	
		if (Race_Manager.Instance.RaceType == RaceTypeEnum.TimeAttack) {
			FormatTimeAttack (Race_Manager.Instance.TimeTotal);
		} else {
			FormatTotalTime (Race_Manager.Instance.TimeTotal);
		}

		FormatLapTime(Race_Manager.Instance.TimeCurrent);

		// The format "000" pads and rounds, so 7.6 km/h shows as 008.
		speedLabel.text = Race_Manager.Instance.PlayerCarObject.GetComponent<RGKCar_C2_MobileRace>().CarEngine.SpeedAsKM.ToString("000");
	}
	
	public void StartLightUpdate () {
		maxLapLabel.text = Race_Manager.Instance.RaceLaps.ToString ();
		// Counts 1 to 4 light startLights[count-1], so at least four lights are needed. Count 0
		// hides the base and every light.
		if (CurrentCount <= 4) {
			if (CurrentCount > 0) {
				startLights [CurrentCount-1].SetActive (true);
			} else {
				startLightBases.SetActive (false);
				for (int i = 0; i < startLights.Length; i++) {
					startLights [i].SetActive (false);
				}
			}
		}
		if (DataManager.Instance.currentLevelNormal > 0) {	
			// Count 4 is also when the minimap is rebuilt, but only for levels above index 0.
			if (CurrentCount == 4) {
				minimap.GetComponent<NewMinimap> ().InitMinimap ();
			}
		}
	}

	public void FormatTotalTime(float TimeValue) {
		if (TimeValue < 0) TimeValue = 0;
		TimeSpan span = TimeSpan.FromSeconds(TimeValue);
		int minutes = span.Minutes;
		int seconds = span.Seconds;
		// Hundredths of a second. For example, 83.457 s shows 01:23:45. Minutes come from
		// span.Minutes, so 3725 s shows 02:05.
		int fraction = (int)(TimeValue * 100 % 100);
		totalTimeMinutes.text = minutes.ToString("00");
		totalTimeSeconds.text = seconds.ToString("00");
		totalTimeFractions.text = fraction.ToString("00");
	}

	public void FormatLapTime(float TimeValue) {
		if (TimeValue < 0) TimeValue = 0;
		TimeSpan span = TimeSpan.FromSeconds(TimeValue);
		int minutes = span.Minutes;
		int seconds = span.Seconds;
		// Same layout as FormatTotalTime, written to the lap labels.
		int fraction = (int)(TimeValue * 100 % 100);
		lapTimeMinutes.text = minutes.ToString("00");
		lapTimeSeconds.text = seconds.ToString("00");
		lapTimeFractions.text = fraction.ToString("00");
	}

	public void FormatTimeAttack(float timeValue) {
		float timeToLessTime = 0;
		float goldTime = CustomUnitySingleton<LevelContainer>.Instance.LevelArray[DataManager.Instance.currentLevelNormal].timeTargetGold;
		float silverTime = CustomUnitySingleton<LevelContainer>.Instance.LevelArray[DataManager.Instance.currentLevelNormal].timeTargetSilver;
		float bronzeTime = CustomUnitySingleton<LevelContainer>.Instance.LevelArray[DataManager.Instance.currentLevelNormal].timeTargetBronze;
		
		// Example with targets gold 60, silver 75 and bronze 90: at 68 s the silver branch shows
		// 00:07:00 left, and at 95 s the panel opens once and 00:00:00 shows.
		if (timeValue < goldTime) {
			// The colour changes only when the tier changes, not on every frame.
			if (timeAttackResult != 3) {
				timeAttackResult = 3;
				ChangeTimerColor (new Color (255/255f, 212/255f, 142/255f));
			}
			timeToLessTime = goldTime - timeValue;
		}
		if (timeValue > goldTime && timeValue < silverTime) {
			if (timeAttackResult != 2) {
				timeAttackResult = 2;
				ChangeTimerColor (new Color (255/255f, 182/255f, 63/255f));
			}
			timeToLessTime = silverTime - timeValue;
		}
		if (timeValue > silverTime && timeValue < bronzeTime) {
			if (timeAttackResult != 1) {
				timeAttackResult = 1;
				ChangeTimerColor (new Color (183/255f, 113/255f, 0/255f));
			}
			timeToLessTime = bronzeTime - timeValue;
		}
		if (timeValue > bronzeTime) {
			if (timeAttackResult != 0) {
				timeAttackResult = 0;
				ShowCompletePanel ();
			}
			timeToLessTime = 0;
		}

		if (timeToLessTime < 0) timeToLessTime = 0;
		TimeSpan span = TimeSpan.FromSeconds(timeToLessTime);


		int minutes = span.Minutes;
		int seconds = span.Seconds;
		// Uses the remaining time, not the elapsed time, for all three fields.
		int fraction = (int)(timeToLessTime * 100 % 100);
		totalTimeMinutes.text = minutes.ToString("00");
		totalTimeSeconds.text = seconds.ToString("00");
		totalTimeFractions.text = fraction.ToString("00");
	}

	public void ShowWrongWay (bool value) {
		wrongWayIcon.SetActive (value);
	}

	public void ShowCompletePanel () {	
		// The complete panel is shown through UserInterface.goToPanel.
		UserInterface.Instance.goToPanel (CompletePanel);
	}

	/// <summary>
	/// The total time digits and all their separator dots always share one colour.
	/// </summary>
	void ChangeTimerColor(Color color) {
		totalTimeMinutes.color = color;
		totalTimeSeconds.color = color;
		totalTimeFractions.color = color;
		for (int i = 0; i < totalTimeDots.Length; i++) {
			totalTimeDots [i].color = color;
		}
	}
}
