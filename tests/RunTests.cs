/*
 * Tests a run from the spawn on: lane generation and its level rules, drops on safe lanes,
 * challenge progress and rewards, pickups, pausing, and the pause-menu settings. Session.Step
 * moves the player to x and sends AddStep with a lane type, so a loop of steps walks forward one
 * lane at a time. Lanes gathers the lanes alive at the moment of the call by name prefix. Tests
 * then read their x positions to see what was built where and what was removed behind the player.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class RunTests
{
	/// <summary>
	/// Lanes are matched by name prefix on each call, so lanes removed behind the player drop out
	/// of the list.
	/// </summary>
	static List<GameObject> Lanes() { return Host.Objects().Where(g => g.name.StartsWith("Lane")).ToList(); }

	[Fact]
	public void Run_SpawnsThePlayer_MakesSafeLanesAhead_FollowsWithTheCamera_AndCountsSteps()
	{
		var s = new Session();
		GameController gc = s.ToGame();
		Assert.Equal("Nino(Clone)", GameManager.Data.PlayerObject.name);
		// The player spawns at x -1. Every starting lane is safe, and lanes reach at least 19
		// ahead.
		Assert.Equal(new Vector3(-1, 0, 0), GameManager.Data.PlayerObject.position);
		Assert.All(Lanes(), l => Assert.StartsWith("LaneSafe", l.name));
		Assert.True(Lanes().Max(l => l.transform.position.x) >= 19f);

		for (int x = 1; x <= 25; x++) s.Step(x);
		Assert.Equal("25", gc.labels.steps.text);
		Assert.Contains(Host.Played, c => c.StartsWith("birds") || c == "traffic" || c == "subway");
		float camera = gc.cameraObject.position.x;
		Assert.True(camera > 23f);
		// After 25 steps the camera has followed past x 23. Lanes behind x 0 are gone, and lanes
		// still reach 19 past the camera.
		Assert.True(Lanes().Min(l => l.transform.position.x) > 0f);
		Assert.True(Lanes().Max(l => l.transform.position.x) >= camera + 19f);

		// After NoMove the camera stays where it was, to two decimals, even though the player has
		// moved on.
		s.Do("send Player set_position 26,0,0", "send GameController NoMove", "wait 1");
		Assert.Equal(camera, gc.cameraObject.position.x, 2);
	}

	[Fact]
	public void Lanes_FollowTheLevelRules()
	{
		var s = new Session().ToMenu();
		GameManager.Data.Challenges[0].Reached = true;
		s.ToGame();
		var lanes = new SortedDictionary<float, string>();
		for (int x = 1; x <= 160; x++) {
			s.Step(x);
			// Only the last name seen at each x is kept. The sorted keys then give the lanes in
			// order along the run.
			foreach (GameObject l in Lanes()) lanes[l.transform.position.x] = l.name;
		}
		List<KeyValuePair<float, string>> list = lanes.ToList();
		for (int i = 1; i < list.Count; i++)
			if (list[i].Value.StartsWith("LanePos")) Assert.DoesNotMatch("LanePos|LaneCar", list[i - 1].Value);
		// Level 0 (the first 20 steps): no fast cars, no trucks, no LanePos before challenge 1.
		Assert.All(list.Where(l => l.Key < 20f), l => Assert.DoesNotMatch("LaneCarFast|LaneCarTruck|LanePos", l.Value));
		// Levels 1 and 2 swap LanePos3 for LanePos2; from 100 steps on, level 3 keeps it.
		Assert.Contains(list, l => l.Key < 100f && l.Value == "LanePos2");
		// Before x 100, LanePos3 never appears. It does appear later in the run.
		Assert.DoesNotContain(list, l => l.Key < 100f && l.Value == "LanePos3");
		Assert.Contains(list, l => l.Value == "LanePos3");
	}

	[Fact]
	public void Drops_FallOnSafeLanesOnlyOnceTheTutorialIsDone()
	{
		var s = new Session();
		s.ToGame();
		for (int x = 1; x <= 4; x++) s.Step(x);
		// During the tutorial's first four steps neither coins nor enemies are dropped.
		Assert.Empty(GameObject.FindGameObjectsWithTag("Kopek").Concat(GameObject.FindGameObjectsWithTag("Enemy")));
		for (int x = 5; x <= 40; x++) s.Step(x);
		GameObject[] drops = GameObject.FindGameObjectsWithTag("Kopek").Concat(GameObject.FindGameObjectsWithTag("Enemy")).ToArray();
		Assert.NotEmpty(drops);
		Assert.Contains(Host.Objects(), g => g.name.StartsWith("Flower"));
		// Drops behind the nearest remaining lane are skipped because their lanes are gone. Every
		// other drop shares its x with a safe lane.
		foreach (GameObject drop in drops.Where(d => d.transform.position.x >= Lanes().Min(l => l.transform.position.x)))
			Assert.Contains(Lanes(), l => l.name.StartsWith("LaneSafe") && l.transform.position.x == drop.transform.position.x);
	}

	[Fact]
	public void Challenge_ShownCompletedAndUnlocksTheNext_ThenNextChallenge()
	{
		var s = new Session();
		GameController gc = s.ToGame();
		Assert.Equal("Tutorial", gc.labels.challengeTitle.text);
		// The tutorial challenge and its 50-coin reward are shown at the start of a run.
		Assert.Equal("Move 5 steps!", gc.labels.challengeDescription.text);
		Assert.Equal("50", gc.labels.challengeCoins.text);
		for (int x = 1; x <= 5; x++) s.Step(x);
		// Five steps complete it, unlock the next challenge and show the warning panel.
		Assert.True(GameManager.Data.Challenges[0].Reached);
		Assert.True(GameManager.Data.Challenges[1].Unlocked);
		Assert.True(Session.Shown("WarningPanel"));
		s.Do("click Pause");
		Assert.Equal("COMPLETED", gc.labels.challengeStats.text);

		s.Do("click Resume", "wait 1", "send GameController GameOver 5,0,0", "wait 12");
		Assert.Equal("COMPLETED", gc.labels.challengeStats2.text);
		Assert.Equal("50", Session.Text("BonusCoinsChallenge"));
		// 100 starting coins plus the 50-coin challenge bonus give 150.
		Assert.Equal(150, GameManager.Data.Coins);
		s.Do("click NextChallenge");
		Assert.Equal("Car Lanes", gc.labels.challengeTitle2.text);
		// NextChallenge shows the next challenge at 0/2 and hides itself.
		Assert.Equal("0/2", gc.labels.challengeStats2.text);
		Assert.False(Session.Shown("NextChallenge"));
	}

	[Fact]
	public void Challenge_NeedsEveryThreshold_UnlocksTheNextById_AndShowsStatsOnBothPanels()
	{
		var s = new Session().ToMenu();
		GameManager.Data.Challenges[0].Reached = true;
		GameManager.Data.Challenges[1].Unlocked = true;
		// TotalLane is raised to 3, so two type-1 steps fill the 2/2 counter and slider but do not
		// complete the challenge.
		GameManager.Data.Challenges[1].TotalLane = 3;
		GameController gc = s.ToGame();
		s.Step(1, 1);
		s.Step(2, 1);
		s.Do("click Pause");
		Assert.Equal("2/2", gc.labels.challengeStats.text);
		Assert.Equal(1f, gc.panels.challenge.GetComponentInChildren<Slider>().value);
		Assert.False(GameManager.Data.Challenges[1].Reached);
		s.Do("click Resume", "wait 1");
		s.Step(3);
		// The third step completes it. Only challenge 2 is unlocked, not challenge 3.
		Assert.True(GameManager.Data.Challenges[1].Reached);
		Assert.True(GameManager.Data.Challenges[2].Unlocked);
		Assert.False(GameManager.Data.Challenges[3].Unlocked);
		s.Do("send GameController GameOver 3,0,0", "wait 12");
		Assert.Equal("COMPLETED", gc.labels.challengeStats2.text);

		// "Cross a subway lane.": one LanePos lane is the goal.
		s = new Session().ToMenu();
		for (int i = 0; i < 4; i++) GameManager.Data.Challenges[i].Reached = true;
		GameManager.Data.Challenges[4].Unlocked = true;
		s.ToGame();
		// One step of type 2 completes challenge 4.
		s.Step(1, 2);
		Assert.True(GameManager.Data.Challenges[4].Reached);
	}

	[Fact]
	public void Pickups_CoinsHeartsAndKillsAreCounted()
	{
		var s = new Session();
		GameController gc = s.ToGame();
		GameObject coin = PoolManager.Pools["Extras"].Spawn("Coin", new Vector3(2, 0, 1), Quaternion.identity);
		s.Do("send Coin OnTriggerEnter Player", "wait 0.1");
		// A coin adds 5 (100 to 105), shows 5 on its label, plays its sound and is destroyed
		// within a second, which makes the object test false.
		Assert.Equal("105", gc.labels.coins.text);
		Assert.Equal("5", coin.GetComponentInChildren<Text>().text);
		Assert.Contains("kopek", Host.Played);
		s.Do("wait 1");
		Assert.False(coin);

		GameManager.Data.X2Coins = true;
		PoolManager.Pools["Extras"].Spawn("Coin", new Vector3(3, 0, 1), Quaternion.identity);
		s.Do("send Coin OnTriggerEnter Player", "wait 0.1");
		// With X2Coins the next coin adds 10, from 105 to 115.
		Assert.Equal(115, GameManager.Data.Coins);

		GameObject heart = PoolManager.Pools["Extras"].Spawn("HeartDrop", new Vector3(4, 0, 1), Quaternion.identity);
		s.Do("send HeartDrop OnTriggerEnter Player", "wait 0.1");
		// A heart pickup raises the count from 3 to 4 and removes the heart object.
		Assert.Equal("4", gc.labels.heart.text);
		Assert.Contains("vida", Host.Played);
		Assert.False(heart);

		s.Do("send GameController ZombieKilled Turist", "send GameController ZombieKilled Pepo");
		Assert.Equal("2", gc.labels.zombies.text);
	}

	[Fact]
	public void Pause_ByButtonEscapeOrFocus_ResumeAfterItsAnimation_HelpShownOnce()
	{
		var s = new Session();
		s.ToGame();
		s.Do("wait 0.5");
		Assert.True(GameManager.Data.ShowHelpSwipe);
		// The tap help shows when a run starts, hides when paused, and does not come back
		// afterwards.
		Assert.True(Session.Shown("TapHelpPanel"));
		s.Do("click Pause");
		Assert.True(GameManager.Data.IsPaused);
		Assert.True(Session.Shown("PausePanel"));
		Assert.False(Session.Shown("TapHelpPanel"));
		s.Do("click Resume", "wait 0.3");
		// Resume waits for its animation: the game is still paused at 0.3 s and unpaused by 0.6 s.
		Assert.True(GameManager.Data.IsPaused);
		s.Do("wait 0.3");
		Assert.False(GameManager.Data.IsPaused);
		Assert.False(Session.Shown("PausePanel"));
		s.Do("wait 1");
		Assert.False(Session.Shown("TapHelpPanel"));

		// Escape toggles the pause, and losing focus pauses the game.
		s.Do("key Escape", "wait 0.1");
		Assert.True(GameManager.Data.IsPaused);
		s.Do("key Escape", "wait 0.6");
		Assert.False(GameManager.Data.IsPaused);
		s.Do("send GameController OnApplicationFocus false");
		Assert.True(GameManager.Data.IsPaused);
	}

	[Fact]
	public void Settings_SoundShadowsAndControls()
	{
		var s = new Session();
		GameController gc = s.ToGame();
		s.Do("click Pause", "click Sound", "wait 0.1");
		// Sound toggles the listener volume between 0 and 1 and swaps the button sprite.
		Assert.Equal(0f, AudioListener.volume);
		Assert.Equal(gc.sprites.off, gc.buttons.sound.GetComponent<Image>().sprite);
		s.Do("click Sound", "wait 0.1");
		Assert.Equal(1f, AudioListener.volume);

		s.Do("click Shadow");
		Assert.Equal(LightShadows.None, gc.light.shadows);
		s.Do("click Shadow");
		Assert.Equal(LightShadows.Hard, gc.light.shadows);
		Assert.False(Session.Shown("ShadowSupport"));

		s.Do("click Controls");
		// Controls cycles through Swipe, Tap, DPad and back to Swipe, showing only the active
		// manager.
		Assert.True(Session.Shown("TapManager") && !Session.Shown("SwipeManager"));
		s.Do("click Controls");
		Assert.True(Session.Shown("DPadManager") && !Session.Shown("TapManager"));
		Assert.Equal(gc.sprites.dpad, gc.buttons.controls.GetComponent<Image>().sprite);
		s.Do("click Controls");
		Assert.True(Session.Shown("SwipeManager") && !Session.Shown("DPadManager"));

		// The static flag is restored in finally so later tests see shadow support again.
		SystemInfo.supportsShadows = false;
		try {
			s = new Session();
			gc = s.ToGame();
			s.Do("click Pause", "click Shadow");
			// Without shadow support, Shadow shows the notice and the disabled sprite, and
			// ShadowOnOff stays true.
			Assert.True(Session.Shown("ShadowSupport"));
			Assert.Equal(gc.sprites.disable, gc.buttons.shadow.GetComponent<Image>().sprite);
			Assert.True(GameManager.Data.ShadowOnOff);
		} finally {
			SystemInfo.supportsShadows = true;
		}
	}
}
