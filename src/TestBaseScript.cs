/*
 * Prints the saved diamonds at start; other methods print whether a video is ready and request one
 * for "continue_play".
 */
using UnityEngine;

public class TestBaseScript : MonoBehaviour 
{

	// Use this for initialization
	void Start () 
	{
		print(CustomUnitySingletonPersistent<BaseDataManager>.Instance.persistentObject.diamonds);
	}

	public void mUpdate()
	{
		print(PersistentLocalSingleton<VungleCustomManager>.Instance.hasVideo());
	}

	public void showVideo () 
	{
		PersistentLocalSingleton<VungleCustomManager>.Instance.showVideo("continue_play", null);
	}
		
}
