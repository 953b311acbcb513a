/*
 * Tests what follows a death: the revive panel with its doubling cost and its hearts or ad
 * choices, the results panel counting up, the results buttons with interstitial ads, and the
 * in-run record and frame-rate warnings. Deaths are caused by sending GameOver with a position to
 * GameController, and waits move time on so panels, sliders and counters can run. Results are read
 * from labels through Session.Text and Shown, and from the saved "Data" string.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class ResultTests
{
	[Fact]
	public void Death_ReviveWithHeartsOrAfterAnAd_ThenResultsSaved()
	{
		var s = new Session();
		GameController gc = s.ToGame();
		for (int x = 1; x <= 3; x++) s.Step(x);
		s.Do("send GameController GameOver 3,0,0", "wait 0.6");
		// The first death costs one heart, and with hearts and ads both available the panel offers
		// both.
		Assert.Equal("x1", Session.Text("HeartReborn"));
		Assert.True(Session.Shown("RebornButtonsAdsPanel"));
		// Reviving through the ad keeps all 3 hearts, closes the panel, unpauses the game and puts
		// the player past x 3.
		Assert.Contains("Unity Ads: video shown", s.Do("click ReviveAd", "wait 0.2"));
		Assert.Equal(3, GameManager.Data.Heart);
		Assert.False(Session.Shown("RebornPanel"));
		Assert.False(GameManager.Data.IsDead || GameManager.Data.IsPaused);
		Assert.True(GameManager.Data.PlayerObject.position.x > 3f);

		s.Do("send GameController GameOver 4,0,0", "wait 0.6");
		Assert.Equal("x2", Session.Text("HeartReborn"));
		// The second death costs two, so reviving with hearts takes the count from 3 to 1.
		s.Do("click ReviveHearts", "wait 0.2");
		Assert.Equal(1, GameManager.Data.Heart);

		// The 15 s wait lets the results panel finish counting.
		s.Do("send GameController ZombieKilled Hipster", "send GameController GameOver 5,0,0", "wait 15");
		Assert.True(Session.Shown("GameOverPanel"));
		// Each revive counts the lanes skipped to the next safe lane as steps.
		Assert.True(GameManager.Data.MaxDistance > 3);
		Assert.Equal(GameManager.Data.MaxDistance.ToString(), Session.Text("TotalSteps"));
		Assert.False(Session.Shown("HighScore"));
		Assert.Equal("15", Session.Text("BonusCoins"));
		// 100 starting coins plus the 15 bonus coins give 115, and the total is saved.
		Assert.Equal(115, GameManager.Data.Coins);
		Assert.Equal("1", gc.labels.heart.text);
		Assert.True(Session.Shown("DoublerButton"));
		Assert.Contains("<Coins>115</Coins>", PlayerPrefs.GetString("Data"));
	}

	[Fact]
	public void ReviveCost_DoublesEachDeath_AndTheChoiceFollowsHeartsAndAds()
	{
		var s = new Session().ToMenu();
		// With no hearts, only the ads panel is shown, and the hearts button does nothing.
		GameManager.Data.Heart = 0;
		s.ToGame();
		s.Do("send GameController GameOver 0,0,0", "wait 0.6");
		Assert.True(Session.Shown("RebornAdsPanel"));
		Assert.False(Session.Shown("RebornButtonPanel") || Session.Shown("RebornButtonsAdsPanel"));
		s.Do("click ReviveHearts");
		Assert.Equal(0, GameManager.Data.Heart);
		s.Do("click ReviveAd", "wait 0.2", "send GameController GameOver 1,0,0", "wait 0.6");
		Assert.Equal("x2", Session.Text("HeartReborn"));
		// After the ad revive, the second death costs 2 with no hearts, so none of the choice
		// panels is shown.
		Assert.False(Session.Shown("RebornAdsPanel") || Session.Shown("RebornButtonPanel") || Session.Shown("RebornButtonsAdsPanel"));
		// With nothing to choose the slider drains four times faster.
		s.Do("wait 0.6");
		Assert.Equal(0f, Session.Find<GameController>().panels.reborn.GetComponentInChildren<UnityEngine.UI.Slider>().value);
	}

	[Fact]
	public void Results_CountUpUnlessTapped_AndKeepTheBestDistance()
	{
		var s = new Session().ToMenu();
		GameManager.Data.MaxDistance = 3;
		// The first challenge's reward is raised to 400, so the final total should be 100 starting
		// coins plus 400, that is 500.
		GameManager.Data.Challenges[0].Reward = 400;
		GameController gc = s.ToGame();
		for (int x = 1; x <= 5; x++) s.Step(x);
		// 8.7 s in, the count is still between the start and the end.
		s.Do("send GameController GameOver 5,0,0", "wait 8.7");
		int counting = int.Parse(gc.labels.coins.text);
		Assert.InRange(counting, 101, 499);
		// A tap skips the count to 500. Five steps beat the saved best of 3, which becomes 5.
		s.Do("tap", "wait 0.1");
		Assert.Equal("500", gc.labels.coins.text);
		Assert.Equal("Best 5", Session.Text("HighScore"));
		Assert.Equal(5, GameManager.Data.MaxDistance);

		s.Do("wait 5", "click Restart", "wait 0.1", "click Resume", "wait 1");
		s.Step(1);
		// A later run of one step keeps the best at 5.
		s.Do("send GameController GameOver 1,0,0", "wait 8");
		Assert.Equal("Best 5", Session.Text("HighScore"));
	}

	[Fact]
	public void Results_Buttons_RestartHomeAndDoubler_AndAdsWhenNotAdsFree()
	{
		var s = new Session().ToMenu();
		GameManager.Data.Challenges[3].Reached = true;
		s.ToGame();
		string log = s.Do("send GameController GameOver 0,0,0", "wait 8");
		// When ads are not turned off, the results panel shows an interstitial. Restart reloads
		// Game and keeps the AudioManager.
		Assert.Contains("interstitial shown", log);
		s.Do("click Restart", "wait 0.1");
		Assert.Equal("Game", Application.loadedLevelName);
		Assert.NotNull(GameObject.Find("AudioManager"));

		GameManager.Data.AdsFree = true;
		s.Do("click Resume", "wait 1");
		Assert.DoesNotContain("interstitial shown", s.Do("send GameController GameOver 0,0,0", "wait 8"));
		// The doubler button goes to the menu with ShowIAP set. Home2 from the pause menu goes
		// there with ShowIAP cleared.
		s.Do("click DoublerButton", "wait 0.1");
		Assert.Equal("MainMenu", Application.loadedLevelName);
		Assert.True(GameManager.Data.ShowIAP);
		s.Do("wait 0.1", "click Play", "wait 0.1", "click Pause", "click Home2", "wait 0.1");
		Assert.Equal("MainMenu", Application.loadedLevelName);
		Assert.False(GameManager.Data.ShowIAP);
	}

	[Fact]
	public void Warnings_NewRecord_LowFrameRate_AndTheFrameRateLabel()
	{
		var s = new Session().ToMenu();
		GameManager.Data.MaxDistance = 2;
		GameController gc = s.ToGame();
		for (int x = 1; x <= 3; x++) s.Step(x);
		// Passing the saved best of 2 shows the new-record panel and plays its sound. The panel is
		// gone after 3.5 s.
		Assert.True(Session.Shown("NewRecordPanel"));
		Assert.Contains("newRecord", Host.Played);
		s.Do("wait 3.5");
		Assert.False(Session.Shown("NewRecordPanel"));
		Assert.Equal("30.00", gc.fpsText.text);
		// After this wait the label reads 10.00 instead of 30.00 and the low-memory panel shows.
		s.Do("wait 3 0.1");
		Assert.True(Session.Shown("LowMemoryPanel"));
		Assert.Equal("10.00", gc.fpsText.text);
	}
}
