/*
 * Turns keyboard axes and an on-screen mobile UI into throttle, brake and steering for a player
 * car, and hands these to the base controller only while the race is running and the racer has not
 * finished. Start finds the race manager and builds the waypoint list. RecoverCar puts the car
 * back on the nearest waypoint, or on a given transform, zeroes its motion and moves its child
 * objects to the "IGNORE" layer. Each Update then counts a timer down and, when it expires, moves
 * those children to "AI". Static helpers project a point onto a line or a segment.
 */
using UnityEngine;

namespace RacingGameKit.RGKCar.CarControllers{
	[AddComponentMenu ("Racing Game Kit/Vehicle Controllers/RGKCar C2 - Mobile Race")]
	[RequireComponent (typeof (RGKCar_Engine))]
	public class RGKCar_C2_MobileRace : RGKCar_C2_ControllerControllerBase {
						
		public GameObject RGKMobileControls;
		private Race_Camera oRaceCam;
		public  float tempSteering;
		public float keyboardSteering;
		private GameObject waypointContainer;
		private System.Collections.Generic.List<Transform> waypoints;
		/// <summary>
		/// Used as the Lerp factor for steering: 1 makes steerInput jump to the target each frame,
		/// while 0.5 closes half the remaining gap per frame.
		/// </summary>
		public float steeringSpeed = 1f;
		
		protected Race_Manager RaceManager;
		protected Racer_Register RaceRegister;
		
		/// <summary>
		/// Cleared in the pre-start branch, so the shift to second gear happens again at the next
		/// race start.
		/// </summary>
		private bool IsFirstGearShifted;
		
		private bool AutoGear = true;
		public string ControlsThrottleBinding = "Throttle";
		public string ControlsBrakeBinding = "Brake";
		public string ControlsSteeringBinding = "Horizontal";
		public float StuckResetTimer;

		private string currentLayerCache;
		/// <summary>
		/// Seconds left before the recovered car's children leave the "IGNORE" layer; it is reset
		/// to layerChangeTimerValue (7) at each recovery.
		/// </summary>
		private float layerChangeTimer;
		private float layerChangeTimerValue = 7f;
		private bool layerChangeStarted;

		private void Start(){
			smoothSteering = true;
			internalSteerFactor = 8f;
			oRaceCam = FindObjectOfType(typeof(Race_Camera)) as Race_Camera;
			GameObject RMO = GameObject.Find ("_RaceManager");
			RaceManager = (Race_Manager)RMO.GetComponent(typeof(Race_Manager));
			
			// Waypoints, the racer register and base.Start are set up only when a Race_Manager
			// component is found.
			if(RaceManager != null){
				RaceRegister = (Racer_Register)transform.GetComponent(typeof(Racer_Register));
				waypointContainer = RaceManager.Waypoints;
				GetWaypoints();
				oRaceCam = FindObjectOfType(typeof(Race_Camera)) as Race_Camera;
				base.Start();
				
			}
			Input.multiTouchEnabled = true;
		}
		
		/// <summary>
		/// Race state picks one of three branches: racing, finished or not yet started. Input is
		/// read in every state, but base.Update runs only in the racing branch.
		/// </summary>
		private void Update(){
			bool IsUpdateNeeded = true;
			
			if (RaceManager.IsRaceStarted && !RaceRegister.IsRacerFinished){
				
				CarSetup.EngineData.Automatic = AutoGear;
							// Shifts to 2nd gear once a race, when it has started.
							if (!IsFirstGearShifted) {
			                handbrake = 0;
							CarEngine.CurrentGear = 2;					
							IsFirstGearShifted = true;
							}
				
				IsUpdateNeeded = true;
				
				
			}else if (RaceRegister.IsRacerFinished){
				steer = 0f;
				throttle = 0;
				handbrake = 0.5f;
				CarSetup.EngineData.Automatic = AutoGear;
				CarEngine.CurrentGear = 1;
				
				IsUpdateNeeded = false;
				
			} else{
				// Before the start, full handbrake and first gear with manual shifting keep the
				// car on the grid.
				steer = 0;
				CarSetup.EngineData.Automatic = false; 
				CarEngine.CurrentGear = 1;
                handbrake = 1; //braking before race start
				IsFirstGearShifted = false;
				IsUpdateNeeded = false; 
			}



			//THROTTLE AND BRAKE
			if(CarEngine.CurrentGear > 0){
				//FORWARD GEAR
				if ((Input.GetAxisRaw(ControlsThrottleBinding) > 0f) || MobileUIController.Instance.uiThrottle){
					// In a forward gear, the throttle axis or the UI throttle button drives the
					// car and the brake input brakes.
					ThrottlePressed = true;
				}
				else{
					ThrottlePressed = false;
				}
				
				if ((Input.GetAxisRaw(ControlsBrakeBinding) > 0f) || MobileUIController.Instance.uiBrakes){
					BrakePressed = true;
				}
				else{
					BrakePressed = false;
				}
			}
			else{
				//REVERSE GEAR
				if ((Input.GetAxisRaw(ControlsBrakeBinding) > 0f) || MobileUIController.Instance.uiBrakes){
					// In reverse (gear 0 or below), the two inputs swap roles, so the brake input
					// accelerates backwards and the throttle input brakes.
					ThrottlePressed = true;
				}
				else{
					ThrottlePressed = false;
				}
				
				if ((Input.GetAxisRaw(ControlsThrottleBinding) > 0f) || MobileUIController.Instance.uiThrottle){
					BrakePressed = true;
				}
				else{
					BrakePressed = false;
				}		
			}



			//KEYBOARD STEERING
			if(Input.GetAxisRaw(ControlsSteeringBinding) > 0){
				// Keyboard steering keeps only the sign of the axis, so it is always exactly -1, 0
				// or 1.
				keyboardSteering = 1;
			}
			
			if(Input.GetAxisRaw(ControlsSteeringBinding) < 0){
				keyboardSteering = -1;
			}
			
			if(Input.GetAxisRaw(ControlsSteeringBinding) == 0){
				keyboardSteering = 0;
			}		
			
			//STEERING
			tempSteering = keyboardSteering + MobileUIController.Instance.uiSteering;
			// Keyboard and touch steering add up before clamping: for example, 1 + 0.6 = 1.6 is
			// clamped to 1.
			tempSteering = Mathf.Clamp(tempSteering, -1f, 1f);
			steerInput = Mathf.Lerp(steerInput, tempSteering,steeringSpeed);


			//BASE UPDATE
			if(layerChangeStarted){
				// Counts the post-recovery layer timer down by this frame's deltaTime.
				layerChangeForIgnoreProcessor();
			}
			if (IsUpdateNeeded) base.Update();
		}










		//WAYPOINTS
		private void GetWaypoints(){
			// GetComponentsInChildren also returns the container's own transform, which the check
			// below leaves out; nested grandchildren are kept.
			Transform[] waypoints_all = waypointContainer.GetComponentsInChildren<Transform>();
			waypoints = new System.Collections.Generic.List<Transform>();
			foreach (Transform t in waypoints_all) {
				if (t != waypointContainer.transform) {
					waypoints.Add (t);
				}
			}
		}






		//CHECK STUCK
		protected void CheckIsCarStuck(){
			// Resets the car only while it is racing, that is started, not finished and not
			// destroyed.
			if ((RaceRegister.IsRacerStarted == true) && (RaceRegister.IsRacerFinished != true) && (RaceRegister.IsRacerDestroyed != true)) {

				RecoverCar();
				Debug.Log("Resetting Player Car");
			}

			if(layerChangeStarted){
				layerChangeForIgnoreProcessor();
			}
		}








		//RECOVER CAR
		public void RecoverCar(){
			// The waypoints of the track that is raced now.
			waypointContainer = RaceManager.Waypoints;
			GetWaypoints();
			Transform[] DPs = waypoints.ToArray();
			Transform ClosestWP = GetClosestWP (DPs, transform.position);
			
			
			Vector3 RelativeWPSpacePosition = transform.InverseTransformPoint (ClosestWP.transform.position);
			int DPIndex = 0;
			
			if (RelativeWPSpacePosition.z > 0) {
				DPIndex = System.Array.FindIndex (DPs, tr => tr.name == ClosestWP.name) - 1;
			} else {
				DPIndex = System.Array.FindIndex (DPs, tr => tr.name == ClosestWP.name) + 1;
			}


			// The car faces the waypoint's forward direction and is placed 0.1 up and 0.1 along
			// world right from the waypoint, with all motion cleared.
			transform.rotation = Quaternion.LookRotation (ClosestWP.forward);
			transform.position = ClosestWP.position;
			transform.position += Vector3.up * 0.1f;
			transform.position += Vector3.right * 0.1f;;
			this.GetComponent<Rigidbody> ().velocity = Vector3.zero;
			this.GetComponent<Rigidbody> ().angularVelocity = Vector3.zero;
			
			StuckResetTimer = 0;


			//recover fix
			layerChangeTimer = layerChangeTimerValue;
			currentLayerCache = LayerMask.LayerToName(this.gameObject.layer);
			// The car's children stay on the "IGNORE" layer until layerChangeForIgnoreProcessor's
			// timer runs out.
			ChangeLayersRecursively(this.gameObject.transform,"IGNORE");
			layerChangeStarted = true;
		}

		/// <summary>
		/// Does the same reset as the other overload, but to a transform the caller supplies
		/// instead of the nearest waypoint.
		/// </summary>
		public void RecoverCar(Transform TargetPosition){

			transform.rotation = Quaternion.LookRotation (TargetPosition.forward);
			transform.position = TargetPosition.position;
			transform.position += Vector3.up * 0.1f;
			transform.position += Vector3.right * 0.1f;;
			this.GetComponent<Rigidbody> ().velocity = Vector3.zero;
			this.GetComponent<Rigidbody> ().angularVelocity = Vector3.zero;

			StuckResetTimer = 0;
	
			
			//recover fix
			layerChangeTimer = layerChangeTimerValue;
			currentLayerCache = LayerMask.LayerToName(this.gameObject.layer);
			ChangeLayersRecursively(this.gameObject.transform,"IGNORE");
			layerChangeStarted = true;
		}






		//COLLIDER IGNORE PROCESSES
		private void layerChangeForIgnoreProcessor(){
			layerChangeTimer -= Time.deltaTime;
			
			if(layerChangeTimer <= 0){
				// Moves the children to the "AI" layer and rearms the timer for the next recovery.
				ChangeLayersRecursively(this.gameObject.transform, "AI");
				layerChangeTimer = layerChangeTimerValue;
				layerChangeStarted = false;
			}		
		}

		/// <summary>
		/// Sets the layer on every descendant, but never on the transform passed in, so the car's
		/// root object keeps its layer.
		/// </summary>
		private void ChangeLayersRecursively(Transform trans, string LayerName){
			for(int i = 0; i < trans.childCount; i++){
				trans.GetChild(i).gameObject.layer = LayerMask.NameToLayer(LayerName);
				ChangeLayersRecursively(trans.GetChild(i), LayerName);
			}
		}

		//MIN DIST PROCESSES
		private Transform GetClosestWP(Transform[] DPs, Vector3 myPosition){
			// Linear scan over the array; an empty array returns null, and on equal distances the
			// earlier entry wins.
			Transform closest = null;
			float minDist = Mathf.Infinity;
			
			foreach(Transform  current in DPs){
				float distance = Vector3.Distance(current.position, myPosition);
				if(distance < minDist){
					closest = current;
					minDist = distance;
				}
			}
			return closest;	
		}






		//MATH TOOLS
		public static Vector3 NearestPoint(Vector3 lineStart, Vector3 lineEnd, Vector3 point){
			//Get heading
			Vector3 heading = (lineEnd - lineStart);
			// Projects onto the infinite line: start (0,0,0), end (10,0,0) and point (3,4,0) give
			// heading (1,0,0), dotP 3 and result (3,0,0).
			heading.Normalize();
			
			//Do projection from the point
			Vector3 lhs = point - lineStart;
			float dotP = Vector3.Dot(lhs, heading) / Vector3.Dot(heading, heading);

			return lineStart + heading * dotP;
		}

		/// <summary>
		/// Like NearestPoint, but the distance along the line is clamped to the segment: point
		/// (15,4,0) clamps from 15 to 10, giving (10,0,0), and a point behind the start returns
		/// lineStart.
		/// </summary>
		public static Vector3 NearestPointStrict(Vector3 lineStart, Vector3 lineEnd, Vector3 point){
			Vector3 fullDirection = lineEnd - lineStart;
			Vector3 lineDirection = Vector3.Normalize(fullDirection);
			float closestPoint = Vector3.Dot((point - lineStart), lineDirection) / Vector3.Dot(lineDirection, lineDirection);
			return lineStart + (Mathf.Clamp(closestPoint, 0.0f, Vector3.Magnitude(fullDirection)) * lineDirection);
		}
	}
}
