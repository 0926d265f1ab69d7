/*
 * Builds a level and a main menu from game objects and scripts, runs them frame by frame and
 * prints the outcome. Main reads an exit type, a character and a rate-us button suffix from args.
 * It plays one frame so every script's Start runs, lets the character reach the exit and plays ten
 * seconds. It then prints which end screen shows, presses the button and prints the stored rating
 * and coins.
 */
using System;
using UnityEngine;

// Does the engine's part for a level and the main menu.
public class Program
{
	/// <summary>
	/// Each new GameObject joins the scene list, and an inactive parent hides every child from
	/// activeInHierarchy.
	/// </summary>
	static GameObject Make(GameObject parent = null, bool active = true)
	{
		GameObject made = new GameObject();
		made.transform.parent = parent?.transform;
		made.SetActive(active);
		return made;
	}

	static AnimateTweenUsingPositionArray Overlay()
	{
		AnimateTweenUsingPositionArray overlay = Make(null, false).AddComponent<AnimateTweenUsingPositionArray>();
		overlay.positions = new[] { new Vector3(0, 0, 1) };
		return overlay;
	}

	static GameObject Car(Vector3 destination)
	{
		GameObject car = Make();
		car.AddComponent<NavMeshAgent>();
		car.AddComponent<MoveCar>().destination = destination;
		return car;
	}

	/// <summary>
	/// The exit sits on a child of the vehicle, so exit.transform.parent is the object that
	/// HeliFlyBack moves to (0, 50, 100).
	/// </summary>
	public static ExitBehavior Level(ExitBehavior.ExitType type)
	{
		Make().AddComponent<CustomTapJoyScript>();
		GameObject cam = new GameObject { tag = "MainCamera" };
		cam.AddComponent<Camera>();
		cam.AddComponent<MouseLook>();
		GameObject hudCam = new GameObject { tag = "Hud" };
		HudScript hud = hudCam.AddComponent<HudScript>();
		hud.hudItems = Make(hudCam);
		hud.gameItems = Make(hudCam);
		// Both end screens start inactive, so the printed flags turn true only once a screen is
		// shown.
		hud.levelComplete = Make(hudCam, false);
		hud.gameOver = Make(hudCam, false);
		Sniper3DGameplayTutorialManager tutorial = Make().AddComponent<Sniper3DGameplayTutorialManager>();
		tutorial.SlowMotion = Make();
		tutorial.Elimination = Make();
		tutorial.EnemyEscaped = Make(null, false);
		SoundManager sound = Make().AddComponent<SoundManager>();
		sound.sounds = new[] { Make().AddComponent<AudioSource>(), Make().AddComponent<AudioSource>() };
		sound.sounds[1].Play();
		GameObject vehicle = Car(new Vector3(0, 0, 100));
		vehicle.AddComponent<HeliMovement>().flyBackPoint = new Vector3(0, 50, 100);
		// Until Arrive adds more, this is the only EnemyScript, so Arrive's "vehicle" lookup
		// returns this car.
		GameObject enemyCar = Car(new Vector3(0, 0, -100));
		enemyCar.AddComponent<EnemyScript>().isVehical = true;
		enemyCar.AddComponent<Collider>();
		GameObject exitObject = Make(vehicle);
		exitObject.AddComponent<Collider>();
		Make(exitObject).AddComponent<AudioSource>();
		ExitBehavior exit = exitObject.AddComponent<ExitBehavior>();
		exit._ExitType = type;
		exit.Explosion = Make(null, false);
		exit.Heli_Cam = Make(vehicle, false);
		exit.Glasses = Overlay();
		exit.cigar = Overlay();
		exit.thugLifeText = Overlay();
		return exit;
	}

	public static RateUsScript Menu()
	{
		Make().AddComponent<MainMenu>().SetIgnoreInput(true);
		RateUsScript rateUs = Make().AddComponent<RateUsScript>();
		rateUs.self = rateUs.gameObject.AddComponent<AnimateTweenUsingPositionArray>();
		rateUs.self.positions = new[] { new Vector3(0, -10, 0) };
		return rateUs;
	}

	public static GameObject Arrive(ExitBehavior exit, string character)
	{
		// Any string other than "vehicle" builds a fresh enemy at the origin, with IsBoss true
		// only for "boss".
		GameObject other = character == "vehicle" ? GameObject.FindObjectOfType<EnemyScript>().gameObject : Make();
		if (character != "vehicle")
		{
			other.AddComponent<EnemyScript>();
			other.AddComponent<PrisonerBehaviour>().IsBoss = character == "boss";
			other.AddComponent<Collider>();
		}
		// Every script on the exit object that has an OnTriggerEnter method gets the arriving
		// object's Collider.
		exit.gameObject.SendMessage("OnTriggerEnter", other.GetComponent<Collider>());
		return other;
	}

	public static void Play(float seconds)
	{
		// The 0.5 rounds seconds*60 to whole frames despite float error: 1/60 gives 0.5 and one
		// step, and 10 gives 599.5 and 600 steps.
		for (int frame = 0; frame < seconds * 60 - 0.5f; frame++)
			Time.Step(1 / 60f);
	}

	static void Main(string[] args)
	{
		// An unknown exit type name makes Enum.Parse throw before anything is built.
		ExitBehavior exit = Level(Enum.Parse<ExitBehavior.ExitType>(args[0]));
		RateUsScript rateUs = Menu();
		Play(1 / 60f);
		GameObject character = Arrive(exit, args[1]);
		Play(10);
		HudScript hud = GameObject.FindObjectOfType<HudScript>();
		Console.WriteLine($"Level complete: {hud.levelComplete.activeInHierarchy}, game over: {hud.gameOver.activeInHierarchy}, {args[1]} still there: {character.activeInHierarchy}");
		rateUs.gameObject.SendMessage("On" + args[2], null);
		Play(1 / 60f);
		Console.WriteLine($"Rated: {PreferenceManager.HasRatedUs}, coins: {PlayerPrefs.GetInt(Constants.PLAYER_COINS)}");
	}
}
