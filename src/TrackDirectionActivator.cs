/*
 * When enabled, points the race manager's waypoints, spawn points, start and finish at this
 * direction's containers. Enabling a direction object from LevelContainer therefore switches the
 * race route.
 */
using UnityEngine;

public class TrackDirectionActivator : MonoBehaviour {
		
	public GameObject WaypointContainer;
	public GameObject SpawnPointContainer;
	public GameObject StartPointContainer;
	
	void OnEnable() {
		CustomUnitySingleton<RacingGameKit.Race_Manager>.Instance.Waypoints = WaypointContainer;
		CustomUnitySingleton<RacingGameKit.Race_Manager>.Instance.SpawnPoints = SpawnPointContainer;
		CustomUnitySingleton<RacingGameKit.Race_Manager>.Instance.StartPoint = StartPointContainer;
		// Start and finish share one container.
		CustomUnitySingleton<RacingGameKit.Race_Manager>.Instance.FinishPoint = StartPointContainer;
	}
}
