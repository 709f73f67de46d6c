using UnityEngine;

/// <summary>
/// Keeps the player's persistentObject in PlayerPrefs as JSON.
/// </summary>
public class BaseDataManager : CustomUnitySingletonPersistent<BaseDataManager>
{
	const string persistentObjectKey = "persistentObject";

	public PersistentObjectBaseData persistentObject;

	/// <summary>
	/// Reads what was saved last, or makes a new player the first time.
	/// </summary>
	protected override void CustomAwake()
	{
		if (PlayerPrefs.HasKey(persistentObjectKey))
		{
			persistentObject = JsonUtility.FromJson<PersistentObjectBaseData>(PlayerPrefs.GetString(persistentObjectKey));
		}
		else
		{
			persistentObject = new PersistentObjectBaseData();
			persistentObject.initialize();
		}
	}

	protected void save()
	{
		PlayerPrefs.SetString(persistentObjectKey, JsonUtility.ToJson(persistentObject));
		PlayerPrefs.Save();
	}

	void OnApplicationPause(bool paused)
	{
		if (paused)
			save();
	}

	void OnApplicationQuit()
	{
		save();
	}
}
