// Stand-in for the AudioController audio engine: a plain stand-in that keeps what plays and each category's volume, no sound is made.
using System.Collections.Generic;

public static class AudioController
{
	public static readonly HashSet<string> playing = new HashSet<string>();
	internal static readonly Dictionary<string, float> categoryVolumes = new Dictionary<string, float>();
	internal static string music;

	public static void Play(string audioID)
	{
		playing.Add(audioID);
	}

	public static void PlayMusic(string audioID)
	{
		if (music != null)
			playing.Remove(music);
		music = audioID;
		playing.Add(audioID);
	}

	public static void Stop(string audioID, float fadeOutLength)
	{
		playing.Remove(audioID);
		if (music == audioID)
			music = null;
	}

	public static bool IsPlaying(string audioID)
	{
		return playing.Contains(audioID);
	}

	public static void SetCategoryVolume(string name, float volume)
	{
		categoryVolumes[name] = volume;
	}

	// A category never set plays at full volume.
	public static float GetCategoryVolume(string name)
	{
		float volume;
		return categoryVolumes.TryGetValue(name, out volume) ? volume : 1f;
	}
}
