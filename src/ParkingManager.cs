/*
 * Holds a player car reference and an arrow offset of four units up.
 */
using UnityEngine;

public class ParkingManager : MonoBehaviour
{
	public PlayerCar playerCar;
	private Vector3 ARROW_OFFSET = new Vector3(0, 4, 0);
	
	void Start ()
	{
		
	}
}
