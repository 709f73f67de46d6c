/*
 * Holds the track scene objects and the race settings for each level. It clamps those settings
 * once in CustomAwake, and ActivateTrack then configures the race manager and turns on one track
 * with one direction object. ActivateTrack first switches every track off through DeActivateTrack,
 * then either sets up free driving or reads the level index stored in DataManager. The clamping in
 * CustomAwake is what keeps trackIndex and the opponent counts in range when ActivateTrack reads
 * them.
 */
using UnityEngine;

public class LevelContainer : CustomUnitySingleton<LevelContainer> {

	public Track[] trackArray;
	public LevelSetup[] LevelArray;

	[System.Serializable]
	public class Track {
		public GameObject TrackObject;
		public GameObject ForwardDirectionObject;
		public GameObject BackwardDirectionObject;
	}

	[System.Serializable]
	public class LevelSetup {
		public int trackIndex;
		public Direction direction;
		public RaceType raceType;
		public int numberOfOpponents = 5;
		public int numberOfLaps = 3;
		public float enemySpeed = 0.5f;
		public int timeTargetGold = 300;
		public int timeTargetSilver = 320;
		public int timeTargetBronze = 350;

		public enum Direction { Forward, Backward };
		public enum RaceType { Circuit, Knockout, TimeAttack };
	}

	/// <summary>
	/// Normalises every level. Time attacks get no opponents and strictly rising gold, silver and
	/// bronze targets, with gold at least 20; other races get 1 to 5 opponents. For example, gold
	/// 10, silver 15 and bronze 25 become 20, 25 and 30.
	/// </summary>
	protected override void CustomAwake() {
		for (int i=0; i<LevelArray.Length; i++) {
			if(LevelArray[i].raceType == LevelSetup.RaceType.TimeAttack){
				LevelArray[i].numberOfOpponents = 0;
				if(LevelArray[i].timeTargetGold < 20) LevelArray[i].timeTargetGold = 20;
				if(LevelArray[i].timeTargetSilver <= LevelArray[i].timeTargetGold) LevelArray[i].timeTargetSilver = LevelArray[i].timeTargetGold + 5;
				// Runs after the silver fix, so bronze is compared against the adjusted silver
				// value.
				if(LevelArray[i].timeTargetBronze <= LevelArray[i].timeTargetSilver) LevelArray[i].timeTargetBronze = LevelArray[i].timeTargetSilver + 5;
			}
			else{
				if(LevelArray[i].numberOfOpponents < 1) LevelArray[i].numberOfOpponents = 1;
				if(LevelArray[i].numberOfOpponents > 5) LevelArray[i].numberOfOpponents = 5;
			}
			if(LevelArray[i].trackIndex < 0) LevelArray[i].trackIndex = 0;
			// With three tracks, an index of 7 becomes 2; an empty trackArray leaves the index at
			// -1.
			if(LevelArray[i].trackIndex > trackArray.Length - 1) LevelArray[i].trackIndex = trackArray.Length - 1;
		}
	}

	public void ActivateTrack() {
		DeActivateTrack();

		// Free drive ignores LevelArray: no extra racers, one lap, and track slot 4, so trackArray
		// needs at least five entries.
		if (DataManager.Instance.isFreeDrive) {
			RacingGameKit.Race_Manager.Instance.RacePlayers = 0;
			RacingGameKit.Race_Manager.Instance.RaceLaps = 1;
			RacingGameKit.Race_Manager.Instance.RaceType = RacingGameKit.RaceTypeEnum.Circuit;
			RacingGameKit.Race_Manager.Instance.KickLastRacerAfter2ndLast = false;
			trackArray[4].TrackObject.SetActive(true);
			trackArray[4].ForwardDirectionObject.SetActive(true);
		}
		else {
			// This index is not clamped anywhere, so a value outside LevelArray throws.
			int tempLevelIndex = DataManager.Instance.currentLevelNormal;

			// Adds one slot to the opponent count; for example, 5 opponents gives 6 race players.
			RacingGameKit.Race_Manager.Instance.RacePlayers = LevelArray[tempLevelIndex].numberOfOpponents + 1;
			RacingGameKit.Race_Manager.Instance.RaceLaps = LevelArray[tempLevelIndex].numberOfLaps;
			
			// Maps the level's race type onto the kit's enum; only Knockout sets the flag that
			// removes the last racer.
			if (LevelArray[tempLevelIndex].raceType == LevelSetup.RaceType.Circuit) {
				RacingGameKit.Race_Manager.Instance.RaceType = RacingGameKit.RaceTypeEnum.Circuit;
				RacingGameKit.Race_Manager.Instance.KickLastRacerAfter2ndLast = false;
			}
			if (LevelArray[tempLevelIndex].raceType == LevelSetup.RaceType.Knockout) {
				RacingGameKit.Race_Manager.Instance.RaceType = RacingGameKit.RaceTypeEnum.LapKnockout;
				RacingGameKit.Race_Manager.Instance.KickLastRacerAfter2ndLast = true;
			}
			if (LevelArray[tempLevelIndex].raceType == LevelSetup.RaceType.TimeAttack) {
				RacingGameKit.Race_Manager.Instance.RaceType = RacingGameKit.RaceTypeEnum.TimeAttack;
				RacingGameKit.Race_Manager.Instance.KickLastRacerAfter2ndLast = false;
			}

			// Only this track and one of its direction objects end up active, because
			// DeActivateTrack cleared them all first.
			trackArray[LevelArray[tempLevelIndex].trackIndex].TrackObject.SetActive(true);
			if (LevelArray[tempLevelIndex].direction == LevelSetup.Direction.Forward) {
				trackArray[LevelArray[tempLevelIndex].trackIndex].ForwardDirectionObject.SetActive(true);
			}
			else {
				trackArray[LevelArray[tempLevelIndex].trackIndex].BackwardDirectionObject.SetActive(true);
			}
		}
	}

	public void DeActivateTrack () {
		for (int i=0; i<trackArray.Length; i++) {
			// Unassigned slots are skipped here, whereas ActivateTrack uses its objects without
			// null checks.
			if(trackArray[i].TrackObject != null) trackArray[i].TrackObject.SetActive(false);
			if(trackArray[i].ForwardDirectionObject != null) trackArray[i].ForwardDirectionObject.SetActive(false);
			if(trackArray[i].BackwardDirectionObject != null) trackArray[i].BackwardDirectionObject.SetActive(false);
		}
	}
}
