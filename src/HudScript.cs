/*
 * Switches the HUD to the level-complete or game-over screen, hiding the HUD and game items first.
 * GameOver runs from ExitBehavior's static OnGameOver event, which it is subscribed to only while
 * enabled.
 */
using UnityEngine;

public class HudScript : MonoBehaviour
{
	public GameObject hudItems, gameItems, levelComplete, gameOver;

	void OnEnable()
	{
		ExitBehavior.OnGameOver += GameOver;
	}

	void OnDisable()
	{
		ExitBehavior.OnGameOver -= GameOver;
	}

	public void lvlComplete()
	{
		Show(levelComplete);
	}

	void GameOver()
	{
		Show(gameOver);
	}

	void Show(GameObject screen)
	{
		hudItems.SetActive(false);
		gameItems.SetActive(false);
		screen.SetActive(true);
	}
}
