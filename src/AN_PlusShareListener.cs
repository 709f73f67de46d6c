/*
 * Turns an incoming share message into a result object and passes it to a replaceable callback.
 */
using UnityEngine;

public class AN_PlusShareListener : MonoBehaviour {

	public void AttachBuilderCallback(PlusShareCallback callback) {
		builderCallback = callback;
	}
	
	
	/// <summary>
	/// The empty default lets a message be handled before any callback is attached.
	/// </summary>
	private PlusShareCallback builderCallback = delegate(AN_PlusShareResult a) {};
	
	
	void OnPlusShareCallback(string data) {
		// The data string is ignored, so every call reports success.
		AN_PlusShareResult result =  new AN_PlusShareResult(true);
		builderCallback(result);
	}

	public delegate void PlusShareCallback(AN_PlusShareResult result);
}
