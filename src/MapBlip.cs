using UnityEngine;

/// <summary>
/// Places a track marker on the minimap relative to the player. Unlike the car blips, it is not
/// clamped to the map bounds.
/// </summary>
public class MapBlip : MonoBehaviour {
	public bool LockRotation = false; // Lock the rotation of the minimap
	public bool LockScale = false; // Lock the zoom scale
	public bool KeepInBounds = true; // Lock the blip to the map's boundaries

	public float Minscale = 1; // The scale of the blip at its biggest distance, should mostly likely be 1
	RectTransform MyRectTransform;
	public NewMinimap map;
	public Transform target;

	void Start () {
		map = GetComponentInParent<NewMinimap>();
		MyRectTransform = GetComponent<RectTransform>();
		// The marker's size is taken from the target's x and z scale, so it matches the marker's
		// footprint.
		MyRectTransform.sizeDelta = new Vector2(target.transform.localScale.x,target.transform.localScale.z);
	}
	
	void LateUpdate () {
		Vector2 position = map.TransformPosition(target.position);
		
		MyRectTransform.localEulerAngles = map.TransformRotation(target.eulerAngles);
		
		MyRectTransform.localPosition = position;
	}
}
