/*
 * Plays the audio ID while enabled and stops it on disable; an empty ID does nothing.
 */
using UnityEngine;

public class PlayMusicOnEnable : MonoBehaviour 
{


	public string audioID;

	void OnEnable () 
	{
		if (!string.IsNullOrEmpty(audioID))
		{
			AudioController.Play(audioID);
		}
	}

	void OnDisable () 
	{
		if (!string.IsNullOrEmpty(audioID))
		{
			AudioController.Stop(audioID, 0.4f);
		}
	}

}
