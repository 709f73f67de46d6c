/*
 * Keeps AudioController's music and sound category volumes in step with the volumes stored in
 * BaseDataManager's persistent object. Start applies the stored volumes and starts the ambiance
 * track, and the volume setters store the new value before applying it. Pausing mutes both
 * categories without touching the stored values, so restoreMusic can reapply them later.
 */
using UnityEngine;

public class SoundManager : CustomUnitySingletonPersistent<SoundManager>
{
	private const string startMusicName = "AmbianceMusic1";
	private const string musicCategoryName = "Music";
	private const string soundCategoryName = "Sound";
	
	/// <summary>
	/// Set by pauseAllMusic and cleared only by restoreMusic, so calling restoreMusic without an
	/// earlier pause does nothing.
	/// </summary>
	internal bool isPaused;

	public void pauseAllMusic()
	{
		isPaused = true;
		AudioController.SetCategoryVolume (musicCategoryName, 0);
		AudioController.SetCategoryVolume (soundCategoryName, 0);
	}
	public void restoreMusic()
	{
		if(isPaused)
		{
			isPaused = false;
			AudioController.SetCategoryVolume (musicCategoryName, CustomUnitySingletonPersistent<BaseDataManager>.Instance.persistentObject.musicVolume);
			AudioController.SetCategoryVolume (soundCategoryName, CustomUnitySingletonPersistent<BaseDataManager>.Instance.persistentObject.soundVolume);
		}
	}

	public float musicVolume
	{
		get{return CustomUnitySingletonPersistent<BaseDataManager>.Instance.persistentObject.musicVolume;}
		set{
			CustomUnitySingletonPersistent<BaseDataManager>.Instance.persistentObject.musicVolume = value;
			AudioController.SetCategoryVolume (musicCategoryName, value);
			// The IsPlaying check means repeated volume changes never call PlayMusic again while
			// the track is playing.
			if (!AudioController.IsPlaying (startMusicName)) {
					AudioController.PlayMusic (startMusicName);
			}
		}
			
	}
	public float soundVolume
	{
		get{return CustomUnitySingletonPersistent<BaseDataManager>.Instance.persistentObject.soundVolume;}
		set{
			CustomUnitySingletonPersistent<BaseDataManager>.Instance.persistentObject.soundVolume = value;
			AudioController.SetCategoryVolume (soundCategoryName, value);
		}
	}
	public bool musicEnabled
	{
		// A stored volume counts as enabled only above 0.1, so 0.05 reads as off. Setting the flag
		// writes exactly 1 or 0, which replaces any partial level.
		get{return CustomUnitySingletonPersistent<BaseDataManager>.Instance.persistentObject.musicVolume > 0.1f;}
		set{musicVolume = value ? 1 : 0;}
	}
	public bool soundEnabled
	{
		get{return CustomUnitySingletonPersistent<BaseDataManager>.Instance.persistentObject.soundVolume > 0.1f;}
		set{soundVolume = value? 1 : 0;}
	}
	
	protected override void Start()
	{
		AudioController.SetCategoryVolume (musicCategoryName, CustomUnitySingletonPersistent<BaseDataManager>.Instance.persistentObject.musicVolume);
		AudioController.SetCategoryVolume (soundCategoryName, CustomUnitySingletonPersistent<BaseDataManager>.Instance.persistentObject.soundVolume);
		AudioController.PlayMusic (startMusicName);
	}

	public void restartMusic(){
		AudioController.PlayMusic (startMusicName);
	}


}
