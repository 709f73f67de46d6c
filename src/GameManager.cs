/*
 * Reports whether Unity says the game runs on a mobile platform.
 */
using UnityEngine;

public static class GameManager
{
	public static bool isMobilePlatform
	{
		get { return Application.isMobilePlatform; }
	}
}
