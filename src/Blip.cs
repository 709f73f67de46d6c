using UnityEngine;

/// <summary>
/// Holds the RectTransform that NewMinimap positions, scales and rotates each frame. It is set in
/// Start.
/// </summary>
public class Blip : MonoBehaviour {
	public bool LockRotation = false; // Lock the rotation of the minimap
	public bool LockScale = false; // Lock the zoom scale
	public bool KeepInBounds = true; // Lock the blip to the map's boundaries
	public bool isOpponent;
	public float Minscale = 1; // The scale of the blip at its biggest distance, should mostly likely be 1
	public RectTransform MyRectTransform;
	
	void Start () {
		MyRectTransform = GetComponent<RectTransform>();
	}
	
	void LateUpdate () {
	}
}
