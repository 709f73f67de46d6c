using UnityEngine;

public class PurchaseFailed : MonoBehaviour {
	// Use this for initialization
	void Start () {
        
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Removes this popup at once rather than at the end of the frame.
	/// </summary>
	public void clickCancel() {
		DestroyImmediate (gameObject);
	}
}
