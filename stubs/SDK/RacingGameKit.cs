// Stand-in for the Racing Game Kit (RacingGameKit and its RGKCar namespaces): plain components holding the values the host sets; no racing, physics or AI.
using UnityEngine;

namespace RacingGameKit
{
	public enum RaceTypeEnum { Circuit, LapKnockout, TimeAttack }

	public class Race_Manager : MonoBehaviour
	{
		public static Race_Manager Instance;

		public int RacePlayers;
		public int RaceLaps;
		public RaceTypeEnum RaceType;
		public bool KickLastRacerAfter2ndLast;
		public GameObject racerContainer;
		public GameObject PlayerCarObject;
		public int playerStanding;
		public int totalRacers;
		public int playerCurrentLap;
		public float TimeTotal;
		public float TimeCurrent;
		public GameObject Waypoints;
		public GameObject SpawnPoints;
		public GameObject StartPoint;
		public GameObject FinishPoint;
		public bool IsRaceStarted;

		void Awake()
		{
			Instance = this;
		}
	}

	public class Race_Camera : MonoBehaviour
	{
	}

	public class Racer_Register : MonoBehaviour
	{
		public bool IsRacerStarted;
		public bool IsRacerFinished;
		public bool IsRacerDestroyed;
	}
}

namespace RacingGameKit.RGKCar
{
	public class RGKCar_Engine : MonoBehaviour
	{
		public int CurrentGear;
		public float SpeedAsKM;
	}

	public class RGKCar_Setup : MonoBehaviour
	{
		public CarPhysics.RGKCar_EngineData EngineData = new CarPhysics.RGKCar_EngineData();
	}
}

namespace RacingGameKit.RGKCar.CarPhysics
{
	public class RGKCar_EngineData
	{
		public bool Automatic;
	}
}

namespace RacingGameKit.RGKCar.CarControllers
{
	public class RGKCar_C2_ControllerControllerBase : MonoBehaviour
	{
		public bool smoothSteering;
		public float internalSteerFactor;
		public RGKCar_Setup CarSetup;
		public RGKCar_Engine CarEngine;
		public float throttle;
		public float brake;
		public float handbrake;
		public float steer;
		public bool ThrottlePressed;
		public bool BrakePressed;
		public float steerInput;

		protected virtual void Start()
		{
			CarSetup = GetComponent<RGKCar_Setup>();
			CarEngine = GetComponent<RGKCar_Engine>();
		}

		protected virtual void Update()
		{
			throttle = ThrottlePressed ? 1 : 0;
			brake = BrakePressed ? 1 : 0;
			steer = steerInput;
		}
	}
}
