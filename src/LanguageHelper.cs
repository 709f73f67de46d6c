/*
 * Gives a SystemLanguage value's enum name, such as English.
 */
using UnityEngine;

public static class LanguageHelper
{
	public static string GetStringFromLanguage(SystemLanguage language)
	{
		return language.ToString();
	}
}
