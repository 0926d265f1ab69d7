/*
 * Builds the level or menu through Program, advances the frame clock and checks the HUD screens,
 * cameras, tutorial panels, car agents, PlayerPrefs and console output. xUnit makes a new instance
 * for each test, so the constructor resets the shared static scene, clock, PlayerPrefs and
 * platform every time. It also redirects Console into log so that printed lines can be compared.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using Type = ExitBehavior.ExitType;

public class JobTests
{
	System.IO.StringWriter log = new();
	static HudScript Hud => GameObject.FindObjectOfType<HudScript>();
	static bool On(GameObject g) => g.activeInHierarchy;
	/// <summary>
	/// A default destination means SetDestination never ran, so this counts the active cars that
	/// were sent somewhere.
	/// </summary>
	static int Driving() => GameObject.FindObjectsOfType<NavMeshAgent>().Count(agent => agent.destination != default);

	public JobTests()
	{
		Time.Reset();
		System.Console.SetOut(log);
	}

	static ExitBehavior Start(Type type)
	{
		ExitBehavior exit = Program.Level(type);
		// One frame makes every script's Start run before anything arrives.
		Program.Play(1 / 60f);
		return exit;
	}

	[Fact]
	public void TapjoyConnectsOnAndroidOnly()
	{
		Start(Type.None);
		// Empty ids make the plugin raise connectCallFailed, and the empty flags turn off its own
		// logging, so only the failure handler's line is added.
		TapjoyPlugin.RequestTapjoyConnect("", "", new());
		Assert.Equal("Tapjoy: connecting YOUR_TAPJOY_APP_ID\nC#: HandleTapjoyConnectSuccess\nTapjoy: action complete YOUR_TAPJOY_ACTION_ID\nC#: HandleTapjoyConnectFailed\n", log.ToString());
		Time.Reset();
		log.GetStringBuilder().Clear();
		// Reset put the platform back to Android, so it is switched after the reset, and the test
		// expects no output at all.
		Application.platform = RuntimePlatform.IPhonePlayer;
		Start(Type.None);
		Assert.Empty(log.ToString());
	}

	/// <summary>
	/// The booleans give the expected level-complete screen, game-over screen and whether the
	/// character is still active after ten seconds. The integers give the number of agents with a
	/// destination and the number of enabled agents, out of two: the vehicle and the enemy car.
	/// </summary>
	[Theory]
	[InlineData(Type.Disable, "prisoner", false, true, false, 0, 2)]
	[InlineData(Type.Disable, "vehicle", false, true, true, 0, 0)]
	[InlineData(Type.HeliExit, "prisoner", false, true, false, 0, 2)]
	[InlineData(Type.TutorialCarExit, "boss", true, false, false, 1, 2)]
	[InlineData(Type.CarExit, "boss", false, true, false, 1, 2)]
	[InlineData(Type.CarExit, "prisoner", false, false, true, 0, 2)]
	[InlineData(Type.None, "prisoner", false, true, true, 0, 2)]
	[InlineData(Type.TriggerVehicals, "boss", false, false, false, 2, 2)]
	[InlineData(Type.TutorialExit, "prisoner", true, false, false, 0, 2)]
	[InlineData(Type.SuicideBomberExit, "boss", false, true, false, 0, 2)]
	public void ExitEndsTheLevel(Type type, string character, bool complete, bool over, bool stays, int driving, int agentsOn)
	{
		GameObject other = Program.Arrive(Start(type), character);
		Program.Play(10);
		// Comparing one tuple shows all five values in a single failure message.
		Assert.Equal((complete, over, stays, driving, agentsOn),
			(On(Hud.levelComplete), On(Hud.gameOver), On(other), Driving(), GameObject.FindObjectsOfType<NavMeshAgent>().Count(agent => agent.enabled)));
	}

	[Fact]
	public void HeliExitSwitchesCamerasAndFliesBack()
	{
		ExitBehavior exit = Start(Type.HeliExit);
		Program.Arrive(exit, "prisoner");
		// FindGameObjectWithTag skips inactive objects, so null here means the main camera was
		// expected to be deactivated.
		Assert.True(GameObject.FindGameObjectWithTag("MainCamera") == null && On(exit.Heli_Cam));
		// Heli_Cam is expected to lose its parent between 4.9 and 5.1 seconds, when the vehicle
		// has reached flyBackPoint.
		Program.Play(4.9f);
		Assert.NotNull(exit.Heli_Cam.transform.parent);
		Program.Play(0.2f);
		Assert.Null(exit.Heli_Cam.transform.parent);
		Assert.Equal(new Vector3(0, 50, 100), exit.transform.parent.position);
	}

	[Fact]
	public void TutorialCarExitZoomsOnTheBossThenDrivesOff()
	{
		ExitBehavior exit = Start(Type.TutorialCarExit);
		Camera camera = GameObject.FindObjectOfType<Camera>();
		GameObject boss = Program.Arrive(exit, "boss");
		// Expects mouse look off, the HUD items hidden and sounds[1], the BG_MUSIC2 slot, stopped.
		Assert.False(camera.GetComponent<MouseLook>().enabled || On(Hud.hudItems) || On(Hud.gameItems) || SoundManager.GetInstance().sounds[1].isPlaying);
		Assert.True(exit.GetComponentInChildren<AudioSource>().isPlaying);
		GameObject[] overlays = { exit.Glasses.gameObject, exit.cigar.gameObject, exit.thugLifeText.gameObject };
		// Cumulative times give the expectations: overlays hidden at 1 second and shown with a
		// zoomed field of view at 1.5. The level completes between 3.9 and 4.1, and the boss
		// leaves between 7.9 and 8.1.
		Program.Play(1);
		Assert.False(overlays.Any(On));
		Program.Play(0.5f);
		Assert.True(camera.fieldOfView < 5 && overlays.All(On));
		Program.Play(2.4f);
		Assert.False(On(Hud.levelComplete));
		Program.Play(0.2f);
		Assert.True(On(Hud.levelComplete));
		Program.Play(3.8f);
		Assert.True(On(boss) && Driving() == 0);
		Program.Play(0.2f);
		Assert.False(On(boss));
		Program.Play(2);
		Assert.True(camera.fieldOfView >= 60);
	}

	[Fact]
	public void TutorialExitShowsEnemyEscapedForFourSeconds()
	{
		ExitBehavior exit = Start(Type.TutorialExit);
		Sniper3DGameplayTutorialManager tutorial = GameObject.FindObjectOfType<Sniper3DGameplayTutorialManager>();
		Program.Arrive(exit, "prisoner");
		Assert.True(On(tutorial.EnemyEscaped) && !On(tutorial.SlowMotion));
		// EnemyEscaped is expected to hide by 4.1 seconds, and by 5.1 the vehicle is expected to
		// have flown back.
		Program.Play(4.1f);
		Assert.False(On(tutorial.EnemyEscaped));
		Program.Play(1);
		Assert.Equal(new Vector3(0, 50, 100), exit.transform.parent.position);
	}

	[Fact]
	public void SuicideBomberExplodesAboveTheBoss()
	{
		ExitBehavior exit = Start(Type.SuicideBomberExit);
		Collider trigger = exit.GetComponent<Collider>();
		Program.Arrive(exit, "boss");
		// scene.Last() is the newest object, expected half a unit above the boss, which Arrive
		// made at the origin.
		Assert.Equal(new Vector3(0, 0.5f, 0), GameObject.scene.Last().transform.position);
		// The exit's trigger collider is expected to switch off between 0.4 and 0.6 seconds.
		Program.Play(0.4f);
		Assert.True(trigger.enabled);
		Program.Play(0.2f);
		Assert.False(trigger.enabled);
	}

	[Theory]
	[InlineData("Yes", true, 30)]
	[InlineData("MayBe", false, 0)]
	[InlineData("DontShow", true, 0)]
	public void RateUsButtonsCloseThePanel(string button, bool rated, int coins)
	{
		RateUsScript rateUs = Program.Menu();
		Program.Play(1 / 60f);
		rateUs.gameObject.SendMessage("On" + button, null);
		Program.Play(1 / 60f);
		// The panel is expected back at positions[MAIN_MENU], which is (0, -10, 0), with
		// ignoreInput cleared.
		Assert.Equal((false, rateUs.self.positions[eRateUsStates.MAIN_MENU], rated, coins, button == "Yes"),
			(GameObject.FindObjectOfType<MainMenu>().ignoreInput, rateUs.transform.position, PreferenceManager.HasRatedUs, PlayerPrefs.GetInt(Constants.PLAYER_COINS), log.ToString().Contains("market://")));
	}
}
