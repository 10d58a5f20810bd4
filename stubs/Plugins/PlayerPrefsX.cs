// Stand-in for the PlayerPrefsX helper: keeps a string array in PlayerPrefs, joined by '|'.
using UnityEngine;

public static class PlayerPrefsX
{
	public static bool SetStringArray (string key, string[] values)
	{
		PlayerPrefs.SetString (key, string.Join ("|", values));
		return true;
	}
}
