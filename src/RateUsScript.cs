/*
 * Handles the rate-us prompt's three buttons: each re-enables main menu input and tweens the
 * prompt to its main-menu position, and "yes" also opens the store page, records the rating and
 * awards 30 coins.
 */
using UnityEngine;

public class RateUsScript : MonoBehaviour {
	public AnimateTweenUsingPositionArray self;
	private MainMenu menu;
	// Use this for initialization
	void Start () {
		// Looked up once here, and every handler dereferences it.
		menu = GameObject.FindObjectOfType<MainMenu> ();
	}

	public void OnYes()
	{
		menu.SetIgnoreInput (false);
		Application.OpenURL ("market://details?id=com.example.game");
		PreferenceManager.HasRatedUs = true;
		Constants.incrementPlayerCoins (30);
		self.MoveToPostion (eRateUsStates.MAIN_MENU, false, 0f);
	}
	public void OnMayBe()
	{	
		menu.SetIgnoreInput (false);
		self.MoveToPostion (eRateUsStates.MAIN_MENU, false, 0f);
	}
	public void OnDontShow()
	{
		menu.SetIgnoreInput (false);
		PreferenceManager.HasRatedUs = true;
		self.MoveToPostion (eRateUsStates.MAIN_MENU, false, 0f);
	}
}
