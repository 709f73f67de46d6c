using UnityEngine;

/// <summary>
/// Holds no state and does nothing at runtime. Start is empty.
/// </summary>
public class LogoButton : MonoBehaviour {

	// Use this for initialization
	void Start () 
	{
	}
}
