/*
 * Holds a velocity floor constant of 2, a waiting flag and a field of its own type.
 */
using UnityEngine;
using RacingGameKit;

public class CarCollider : MonoBehaviour {
	
	private const float MIN_VELOCITY_VALUE = 2f;
	private bool isWaiting;
	private CarCollider carCollider;
}
