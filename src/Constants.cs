/*
 * Keeps the PlayerPrefs key for the coin count and adds to it, with a missing key counting as
 * zero.
 */
using UnityEngine;

public class Constants
{
	public const string PLAYER_COINS = "PlayerCoins";

	public static void incrementPlayerCoins(int coins)
	{
		PlayerPrefs.SetInt(PLAYER_COINS, PlayerPrefs.GetInt(PLAYER_COINS) + coins);
	}
}
