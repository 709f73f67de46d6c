using System;

/// <summary>
/// The game's progress rules on top of the stored data, and the session's choices.
/// </summary>
public class DataManager : BaseDataManager
{
	public int currentCar;
	public int currentPack;
	public int currentLevel;
	public bool isFreeDrive;

	public new static DataManager Instance
	{
		get { return (DataManager)CustomUnitySingletonPersistent<BaseDataManager>.Instance; }
	}

	public int currentLevelNormal
	{
		get { return getLevelNormal(currentLevel); }
	}

	/// <summary>
	/// Each pack holds four levels.
	/// </summary>
	public int getLevelNormal(int i)
	{
		return currentPack * 4 + i;
	}

	/// <summary>
	/// The first level is open; a level opens when the one before it has stars or unlockLevel opened it.
	/// </summary>
	public bool isLevelActive(int pack, int level)
	{
		int i = pack * 4 + level;
		return i == 0 || persistentObject.unlockedLevels[i] || persistentObject.starsLevels[i - 1] > 0;
	}

	public bool isPackActive(int pack)
	{
		return isLevelActive(pack, 0);
	}

	public void unlockLevel(int pack, int level)
	{
		persistentObject.unlockedLevels[pack * 4 + level] = true;
		save();
	}

	public void buyNewCar(int i)
	{
		persistentObject.boughtCars[i] = true;
		save();
	}

	public void resetProgress()
	{
		Array.Clear(persistentObject.starsLevels, 0, persistentObject.starsLevels.Length);
		Array.Clear(persistentObject.unlockedLevels, 0, persistentObject.unlockedLevels.Length);
		save();
	}
}
