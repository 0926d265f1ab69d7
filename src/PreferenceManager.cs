/*
 * Stores the rated flag in PlayerPrefs as 1 or 0; a missing key or any other value reads as false.
 */
using UnityEngine;

public class PreferenceManager
{
	public static bool HasRatedUs
	{
		get { return PlayerPrefs.GetInt("HasRatedUs") == 1; }
		set { PlayerPrefs.SetInt("HasRatedUs", value ? 1 : 0); }
	}
}
