/*
 * Draws a rotating, zoomable minimap as UI. InitMinimap creates one blip per child of the race
 * manager's racer container plus one player blip, all parented under this RectTransform. Each
 * LateUpdate turns every tracked world position into a map offset relative to the player, rotated
 * so the player's heading points up, and writes it to the matching blip. TransformPosition and
 * TransformRotation read the player transform and the two rotation vectors that LateUpdate
 * refreshes, so they give zero results until a player has been found.
 */
using UnityEngine;

public class NewMinimap : MonoBehaviour {
	public bool LockRotation = false; // Lock the rotation of the minimap
	public bool LockScale = false; // Lock the zoom scale
	public bool KeepInBounds = true; // Lock the blip to the map's boundaries
	
	public float Minscale = 1; // The scale of the blip at its biggest distance, should mostly likely be 1
	Transform player;
	public bool isInit;
	Transform playerBlip;
	/// <summary>
	/// Filled from the racer container's children in InitMinimap; index i here pairs with
	/// oppBlip[i].
	/// </summary>
	public Transform[] opponent;
	public Transform mainBlip;
	public Transform opponentBlip;
	/// <summary>
	/// Indexed by track index, so there must be an entry for every track that can be active.
	/// </summary>
	public Transform[] mapBlips;
	public Transform[] oppBlip;
	bool isActive = true;
	
	public float zoomLvl = 10;
	
	/// <summary>
	/// Map axes for world x and z. With LockRotation they keep whatever they last held, which
	/// starts as the unrotated map.
	/// </summary>
	Vector2 xRotation = Vector2.right;
	Vector2 yRotation = Vector2.up;
	#region toggle
	public void OnEnable() {

		// InitMinimap first clears any blips from an earlier enable, so re-enabling does not
		// duplicate them.
		InitMinimap ();
	}
	#endregion

	void Update () {
		if (isInit) {
			if (Race_Manager.Instance.PlayerCarObject.transform != null) {
				player = Race_Manager.Instance.PlayerCarObject.transform;
			} else {
				print ("Player not yet instantiated");
			}
		}
	}

	void LateUpdate() {
		if (isInit) {
			//Handling the main player

			if (Race_Manager.Instance.PlayerCarObject.transform != null) {
				player = Race_Manager.Instance.PlayerCarObject.transform;
				//Handling the map rotation
				if (LockRotation == false) {
					// Example: a player facing world +x gives xRotation (0,1) and yRotation
					// (-1,0), so a point 5 ahead at zoom 10 maps to (0,50), straight up.
					xRotation = new Vector2 (player.right.x, -player.right.z);
					yRotation = new Vector2 (-player.forward.x, player.forward.z);
				}
				Vector2 position = TransformPosition(player.position);
				
				if(KeepInBounds)
					position = MoveInside(position);
				
				if (!LockScale)
					playerBlip.GetComponent<Blip> ().MyRectTransform.localScale = new Vector3(zoomLvl, zoomLvl, 1);
				
				if (!LockRotation)
					playerBlip.GetComponent<Blip> ().MyRectTransform.localEulerAngles = TransformRotation(player.eulerAngles);
				
				playerBlip.GetComponent<Blip> ().MyRectTransform.localPosition = position;
			} else {
				print ("Player not initialised");
			}

			//Handling the opponents
			Vector2[] oppPosition = new Vector2[opponent.Length];

			for (int i = 0; i < opponent.Length; i++) {
				if (opponent [i] != null) {
					oppPosition [i] = TransformPosition (opponent [i].position);

					if (KeepInBounds)
						oppPosition [i] = MoveInside (oppPosition [i]);

					if (!LockScale)
						oppBlip [i].GetComponent<Blip> ().MyRectTransform.localScale = new Vector3 (zoomLvl, zoomLvl, 1);

					if (!LockRotation)
						oppBlip [i].GetComponent<Blip> ().MyRectTransform.localEulerAngles = TransformRotation (opponent [i].eulerAngles);

					oppBlip [i].GetComponent<RectTransform> ().localPosition = oppPosition [i];
				}
			}
		}
	}
	
	public Vector2 TransformPosition (Vector3 position) {
		if (player != null) {
			Vector3 diff = position - player.position;

			// Example: player at the origin facing +z, target at (2,0,3), zoom 10 gives (20,30).
			Vector2 normalized = diff.x * xRotation;
			normalized += diff.z * yRotation;

			normalized *= zoomLvl; // Zoom the map

			return normalized;
		}
		return Vector2.zero;
	}
	
	public Vector3 TransformRotation (Vector3 rotation) {
		if (player != null) {
			if (LockRotation) {
				// Negated yaw because Unity UI z-rotation turns counterclockwise while world yaw
				// turns clockwise seen from above.
				return new Vector3 (0f, 0f, -rotation.y);
			} else {
				// Relative to the player's yaw, so the player's own blip always gets zero and
				// stays pointing up.
				return new Vector3 (0f, 0f, player.eulerAngles.y - rotation.y);
			}
		}
		return Vector3.zero;
	}
	
	public Vector2 MoveInside (Vector2 point) {
		// The rect is in this object's local space, matching the blips' localPosition because they
		// are its children. Example: rect (-50,-50) to (50,50) turns (80,-10) into (50,-10).
		Rect rect = GetComponent<RectTransform> ().rect;
		
		point = Vector2.Max (point, rect.min);
		point = Vector2.Min (point, rect.max);
		
		return point;
	}

	public void OnDisable() {
		// Clears every blip made by InitMinimap and marks the map uninitialised, so LateUpdate
		// stops touching them.
		for (int i = 0; i < oppBlip.Length; i++) {
			if (oppBlip [i] != null) {
				Destroy (oppBlip [i].gameObject);
			}
		}
		if (playerBlip != null) {
			Destroy (playerBlip.gameObject);
		}
		isInit = false;
	}

	public void InitMinimap () {
		if (isInit) OnDisable();
		opponent = new Transform[Race_Manager.Instance.racerContainer.transform.childCount]; //various opponent are made here
		oppBlip = new Transform[Race_Manager.Instance.racerContainer.transform.childCount];

		for (int i = 0; i < mapBlips.Length; i++) {
			mapBlips [i].gameObject.SetActive (false);
		}
		for (int i = 0; i < CustomUnitySingleton<LevelContainer>.Instance.trackArray.Length; i++) {
			if (CustomUnitySingleton<LevelContainer>.Instance.trackArray[i].TrackObject.activeSelf) {
				mapBlips [i].gameObject.SetActive (true);
			}
		}

		if (Race_Manager.Instance.racerContainer.transform.childCount > 0) {
			for (int i = 0; i < Race_Manager.Instance.racerContainer.transform.childCount; i++) {
				opponent [i] = Race_Manager.Instance.racerContainer.transform.GetChild (i);
			}
		}

		if (Race_Manager.Instance.racerContainer.transform.childCount > 0) {
			for (int i = 0; i < Race_Manager.Instance.racerContainer.transform.childCount; i++) {
				// One blip per racer, created at the same index as its racer in opponent.
				oppBlip [i] = Instantiate (opponentBlip);
				oppBlip [i].transform.SetParent (this.gameObject.transform, false);
			}
		}

		playerBlip = Instantiate (mainBlip);
		playerBlip.transform.SetParent (this.gameObject.transform, false);

		isInit = true;
	}
}
