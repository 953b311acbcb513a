/*
 * Tests single game parts end to end through Session. Each test starts a fresh Session and takes
 * it to the menu or into a running game. It then drives the scene with typed commands through Do
 * and checks scene objects, GameManager.Data, Host.Played, the saved "Data" string in PlayerPrefs
 * and the log text that Do returns. Handing an earlier Prefs path to a new Session restarts the
 * program over the same save file. Capture reads the log for calls made directly from test code
 * rather than through Do.
 */
using System.Linq;
using Prime31;
using UnityEngine;
using Xunit;

public class PartTests
{
	[Fact]
	public void Cars_LightAndHonkAtThePlayerAhead_SendTheirMessages_AndPunchZombies()
	{
		var s = new Session().ToMenu();
		// Set after ToMenu, once the menu has built the save data, and before ToGame, so the run
		// starts with the first challenge already reached.
		GameManager.Data.Challenges[0].Reached = true;
		s.ToGame();
		GameObject car = GameObject.Find("Car");
		Vector3 at = car.transform.position;
		GameObject lights = car.GetComponent<CarController>().headLigths;
		// The player is put 3.5 units ahead of the car on z, and InFrontObjects is sent only after
		// a short wait. The car should then switch its headlights on, play the claxon and record 3
		// in LastClaxon.
		s.Do("send Player set_position " + at.x + ",0," + (at.z + 3.5f), "wait 0.1", "send Car InFrontObjects");
		Assert.True(lights.activeSelf);
		Assert.Contains("claxon", Host.Played);
		Assert.Equal(3f, GameManager.Data.LastClaxon);
		// At 1.5 units ahead the same check switches the headlights off, so only the farther
		// position lights them.
		s.Do("send Player set_position " + at.x + ",0," + (at.z + 1.5f), "send Car InFrontObjects");
		Assert.False(lights.activeSelf);

		// The host logs a missing receiver for Squish, which is how the test sees that touching
		// the player sends that message.
		Assert.Contains("SendMessage Squish has no receiver!", s.Do("send Car OnTriggerEnter Player"));

		// A zombie spawned on the car's own position and then touched moves the car. Within half a
		// second more the car is back at its starting position.
		PoolManager.Pools["Enemies"].Spawn("ZombieTurist", at, Quaternion.identity);
		s.Do("send Car OnTriggerEnter ZombieTurist", "wait 0.1");
		Assert.NotEqual(at, car.transform.position);
		s.Do("wait 0.5");
		Assert.Equal(at, car.transform.position);
	}

	[Fact]
	public void DPad_AHeldPressSendsItsCommandToThePlayer_NotWhilePausedOrDead()
	{
		var s = new Session();
		s.ToGame();
		// Clicking Controls twice while paused switches from swipe to the D-pad, following the
		// Swipe, Tap, DPad order checked in RunTests. The 0.6 s wait outlasts the resume
		// animation, which takes longer than 0.3 s.
		s.Do("click Pause", "click Controls", "click Controls", "click Resume", "wait 0.6");
		// A held press on Up sends MoveUp, seen through the host's missing-receiver message.
		Assert.Contains("SendMessage MoveUp has no receiver!", s.Do("send Up OnMouseDrag"));
		s.Do("click Pause");
		// While paused, and later while dead, the same press prints nothing, so no command is
		// sent.
		Assert.Empty(s.Do("send Up OnMouseDrag"));
		s.Do("click Resume", "wait 0.6");
		GameManager.Data.IsDead = true;
		Assert.Empty(s.Do("send Left OnMouseDrag"));
	}

	[Fact]
	public void Props_PickupsSpin_TextFacesTheCamera_LanesListTheirObstacles()
	{
		var s = new Session();
		s.ToGame();
		// Every LaneSafe1 instance lists -2 as its first obstacle position.
		Assert.All(Host.Objects().Where(g => g.name == "LaneSafe1"), l => Assert.Equal(-2, l.GetComponent<LaneProps>().obstaclesPosition[0]));

		GameObject coin = PoolManager.Pools["Extras"].Spawn("Coin", new Vector3(2, 0, 1), Quaternion.identity);
		Transform model = coin.GetComponent<BlockController>().rotateObject;
		s.Do("wait 0.5");
		// After half a second the coin's model has turned, so its rotation is no longer the
		// identity (w is 1 at three decimals).
		Assert.NotEqual(1f, model.rotation.w, 3);
		s.Do("send Coin OnTriggerEnter Player", "wait 0.1");
		Transform text = coin.GetComponentInChildren<LookAt>().transform;
		Vector3 toCamera = (GameObject.FindGameObjectWithTag("MainCamera").transform.position - text.position).normalized;
		// After pickup the coin's text points at the main camera: the dot product of its forward
		// axis with the direction to the camera is 1 at three decimals.
		Assert.Equal(1f, Vector3.Dot(text.TransformDirection(Vector3.forward), toCamera), 3);
	}

	[Fact]
	public void SceneLinks_OpenAnAddress_LoadAScene_RestartTheScene()
	{
		var s = new Session().ToMenu();
		// The button's address reaches the log as an OpenURL line.
		Assert.Contains("OpenURL: https://example.com/more-apps", s.Do("click MoreApps"));
		GameSetup before = Session.Find<GameSetup>();
		// Reload loads MainMenu again, which builds a new GameSetup instance, so the reference
		// taken before the reload differs from the one found after it.
		s.Do("click Reload", "wait 0.1");
		Assert.Equal("MainMenu", Application.loadedLevelName);
		Assert.NotSame(before, Session.Find<GameSetup>());
		s.Do("click Play", "wait 0.1");
		Assert.Equal("Game", Application.loadedLevelName);
	}

	[Fact]
	public void Audio_MusicKeptAndStoppedInARun_AmbientNotRestarted_EffectsOffWithSound_PooledOneShots()
	{
		var s = new Session().ToMenu();
		s.Do("wait 0.1");
		AudioManager manager = Session.Find<AudioManager>();
		AudioSource music = manager.GetComponent<AudioSource>();
		// In the menu the AudioManager's own source plays the bgm clip.
		Assert.True(music.isPlaying);
		Assert.Equal("bgm", music.clip.name);
		s.Do("click Play", "wait 0.1");
		// Entering the game keeps the same AudioManager instance, but its music stops.
		Assert.Same(manager, Session.Find<AudioManager>());
		Assert.False(music.isPlaying);

		// Asking twice for the same ambient loop plays it only once, and a different loop still
		// plays. Session clears lastClip at start so the first request here is never skipped.
		AudioManager.PlayLoop("Traffic");
		AudioManager.PlayLoop("Traffic");
		AudioManager.PlayLoop("Subway");
		Assert.Equal(new[] { "traffic", "subway" }, Host.Played.Where(c => c == "traffic" || c == "subway"));

		// With effects off, Play2D plays nothing and the listener volume drops to 0 after a frame.
		GameManager.Data.SfxOnOff = false;
		AudioManager.Play2D("Claxon");
		s.Do("wait 0.1");
		Assert.DoesNotContain("claxon", Host.Played);
		Assert.Equal(0f, AudioListener.volume);

		// Play3D places a pooled OneShot object at the given point, deactivates it about 0.1 s
		// later, and reactivates the same object on the next call.
		AudioManager.Play3D("Swing", new Vector3(1, 2, 3));
		GameObject oneShot = GameObject.Find("OneShot");
		Assert.Equal(new Vector3(1, 2, 3), oneShot.transform.position);
		s.Do("wait 0.1");
		Assert.False(oneShot.activeSelf);
		AudioManager.Play3D("Swing", Vector3.zero);
		Assert.True(oneShot.activeSelf);
	}

	[Fact]
	public void PlayGames_SignsInAtStart_ButtonsSignInFirst_AndUnlocksFromSavedBests()
	{
		// The first launch signs in during startup.
		string prefs = new Session().ToMenu().Prefs;
		Assert.True(PlayGameServices.isSignedIn());
		GameManager.Data.MaxDistance = 60;
		GameManager.Data.MaxKilledZombies = 30;
		GameManager.Data.Ninos[0].NextUpgradeId["Speed"] = 1;
		// Bests and an upgrade step are saved and the recorded achievements are cleared, so the
		// relaunch below must unlock them again from the save alone.
		DataManager.Save();
		PlayGameServices.achievements.Clear();
		var s = new Session(prefs).ToMenu();
		Assert.Contains("YOUR_ACHIEVEMENT_ID_4", PlayGameServices.achievements);
		Assert.Contains("YOUR_ACHIEVEMENT_ID_6", PlayGameServices.achievements);
		Assert.Contains("YOUR_ACHIEVEMENT_ID_15", PlayGameServices.achievements);
		Assert.DoesNotContain("YOUR_ACHIEVEMENT_ID_5", PlayGameServices.achievements);
		// Loading bests from the save posts no leaderboard scores.
		Assert.Empty(PlayGameServices.scores);
		Assert.Contains("leaderboards shown", s.Do("click Leaderboard"));

		// Signing out turns ShowGPS off and writes that to the save at once.
		PlayGameServices.signOut();
		Assert.False(GameManager.Data.ShowGPS);
		Assert.Contains("<ShowGPS>false</ShowGPS>", PlayerPrefs.GetString("Data"));
		string log = s.Do("click Achievement");
		// While signed out, a button first signs in and only then shows its screen.
		Assert.True(log.IndexOf("signed in") < log.IndexOf("achievements shown"));
	}

	[Fact]
	public void PlayGames_OptedOutStaysOut_ACancelledSignInTurnsItOff_OtherErrorsDoNot()
	{
		var s = new Session().ToMenu();
		PlayGameServices.signOut();
		// After a sign-out the relaunch over the same save does not sign in again.
		new Session(s.Prefs).ToMenu();
		Assert.False(PlayGameServices.isSignedIn());

		GameManager.Data.ShowGPS = true;
		// A sign-in that fails for another reason leaves ShowGPS on. Only a "Canceled" failure
		// turns it off and saves it.
		PlayGameServices.nextSignInError = "Network error";
		s.Do("click Leaderboard");
		Assert.True(GameManager.Data.ShowGPS);
		PlayGameServices.nextSignInError = "Canceled";
		s.Do("click Leaderboard");
		Assert.False(GameManager.Data.ShowGPS);
		Assert.Contains("<ShowGPS>false</ShowGPS>", PlayerPrefs.GetString("Data"));
	}

	[Fact]
	public void Upgrade_BuysTheNextStep_WarnsOnTooFewCoinsOrNoStepLeft()
	{
		var s = new Session().ToMenu();
		s.Do("wait 0.1");
		Nino nino = GameManager.Data.Ninos[0];
		GameManager.Data.Coins = 1000;
		nino.ApplyUpgrade("Speed");
		// The first Speed step costs 450 (1000 to 550), sets Speed to 1.85, moves NextUpgradeId to
		// 1, unlocks an achievement, plays a sound and saves.
		Assert.Equal(550, GameManager.Data.Coins);
		Assert.Equal(1.85f, nino.NinoProps["Speed"], 4);
		Assert.Equal(1, nino.NextUpgradeId["Speed"]);
		Assert.Equal("ACHIEVEMENT_ID_SPEED_UPGRADER", PlayGameServices.achievements.Last());
		Assert.Contains("playerUpgrade", Host.Played);
		Assert.Contains("<Coins>550</Coins>", PlayerPrefs.GetString("Data"));

		// The next step costs more than the 550 left, so it warns and spends nothing.
		Assert.Contains("Insufficient Coins", Capture(s, () => nino.ApplyUpgrade("Speed")));
		Assert.Equal(550, GameManager.Data.Coins);
		nino.ApplyUpgrade("Trees");
		Assert.Equal("ACHIEVEMENT_ID_SOUL_HUNTER", PlayGameServices.achievements.Last());

		GameManager.Data.Coins = 30000;
		nino.NextUpgradeId["Speed"] = 5;
		// Jumping to step 5 with 30000 coins spends 25000, leaving 5000. The next call finds no
		// step left, warns and keeps the coins.
		nino.ApplyUpgrade("Speed");
		Assert.Equal("ACHIEVEMENT_ID_ULTRA_RUNNER", PlayGameServices.achievements.Last());
		Assert.Contains("No Upgrades Available", Capture(s, () => nino.ApplyUpgrade("Speed")));
		Assert.Equal(5000, GameManager.Data.Coins);
	}

	/// <summary>
	/// Notes the log length before running the action and returns only the text printed during it,
	/// as Session.Do does for commands.
	/// </summary>
	static string Capture(Session s, System.Action action)
	{
		int start = s.Log.GetStringBuilder().Length;
		action();
		return s.Log.ToString().Substring(start);
	}
}
