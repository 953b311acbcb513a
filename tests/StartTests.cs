/*
 * Tests the launch: the splash scene, the typed-command loop in Program.Main, and how first and
 * later launches build, load or reset the save. Session loads Intro, so 7.5 s of waiting carries
 * it through the splash to the menu. Passing an earlier Session's Prefs runs startup again over
 * the same file. The beforeStart hook lets a test change the culture or replace a scene's setup
 * before Intro loads.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class StartTests
{
	[Fact]
	public void Start_GoesFromTheSplashThroughTheMenuIntoARunWithItsHud()
	{
		// The show command prints the scene, the coins, the hearts and the open panels.
		string shown = new Session().Do("wait 7.5", "click Play", "wait 0.1", "click Resume", "wait 1", "show");
		Assert.Contains("scene: Game", shown);
		Assert.Contains("Coins: 100", shown);
		Assert.Contains("Hearts: 3", shown);
		Assert.Contains("panels: HudPanel, StepsPanel", shown);
	}

	[Fact]
	public void Start_ReadsTypedCommandsUntilTheInputEnds_AndSaysWhatItCannotDo()
	{
		var s = new Session();
		// Main reads commands until the input ends. A command that cannot run is reported in the
		// log instead of stopping the loop.
		Console.SetIn(new StringReader("wait 7.5\nclick Nothing\nfly\nshow\n"));
		Program.Main();
		string log = s.Log.ToString();
		Assert.Contains("cannot do 'click Nothing': no active object Nothing", log);
		Assert.Contains("unknown command: fly", log);
		Assert.Contains("scene: MainMenu", log);
	}

	[Fact]
	public void Splash_SetsQuality_ClearsGenuine_FadesIn_SavesShadowSupport_AndLoadsTheMenu()
	{
		var s = new Session();
		// With shadow support the splash sets quality level 2. By 1.1 s Genuine is cleared and the
		// image has faded in.
		Assert.Equal(2, QualitySettings.GetQualityLevel());
		s.Do("wait 1.1");
		Assert.False(GameManager.Data.Genuine);
		Assert.True(Session.Find<Image>().color.r >= 1f);
		// At 7.5 s in total the menu is loaded and shadow support is saved.
		s.Do("wait 6.4");
		Assert.Equal("MainMenu", Application.loadedLevelName);
		Assert.True(GameManager.Data.SupportsShadow);
		Assert.Contains("<SupportsShadow>true</SupportsShadow>", PlayerPrefs.GetString("Data"));
	}

	[Fact]
	public void Splash_WithoutShadows_QualityFollowsScreenWidth_AndWithNoSceneNamedWarns()
	{
		SystemInfo.supportsShadows = false;
		try {
			// Without shadows, quality follows screen width: 800 gives 0 and 1280 gives 1.
			Screen.width = 800;
			new Session();
			Assert.Equal(0, QualitySettings.GetQualityLevel());
			Screen.width = 1280;
			var s = new Session();
			Assert.Equal(1, QualitySettings.GetQualityLevel());
			Session.Find<Intro>().nextScene = string.Empty;
			// With no scene name the splash only warns and stays on Intro.
			Assert.Contains("Warning: Don't have write Scene name to load.", s.Do("wait 7.5"));
			Assert.Equal("Intro", Application.loadedLevelName);
		} finally {
			SystemInfo.supportsShadows = true;
		}
	}

	[Fact]
	public void FirstLaunch_BuildsAFreshSave()
	{
		new Session().ToMenu();
		GameAA d = GameManager.Data;
		// A fresh save has 25 challenges with ids 0 to 24, the first seven zombie types, two
		// characters, 100 coins, 3 hearts, English as the language, and FirstPlay set to 1.
		Assert.Equal(Enumerable.Range(0, 25), d.Challenges.Select(c => c.Id));
		Assert.Equal(Enum.GetValues<ZombieType>().Take(7), d.Zombies.Select(z => z.ZombieType));
		Assert.Equal(new[] { "Nino", "Nina" }, d.Ninos.Select(n => n.NinoName));
		Assert.Equal(100, d.Coins);
		Assert.Equal(3, d.Heart);
		Assert.Equal("English", d.Language);
		Assert.Equal(1, PlayerPrefs.GetInt("FirstPlay"));
	}

	[Fact]
	public void FirstLaunch_TakesTheSystemLanguage_OrElseEnglish()
	{
		// A Spanish system culture gives Spanish. A culture with no matching language falls back
		// to English.
		new Session(null, s => CultureInfo.CurrentUICulture = new CultureInfo("es-ES")).ToMenu();
		Assert.Equal("Spanish", GameManager.Data.Language);
		new Session(null, s => CultureInfo.CurrentUICulture = new CultureInfo("ja-JP")).ToMenu();
		Assert.Equal("English", GameManager.Data.Language);
	}

	[Fact]
	public void LaterLaunch_LoadsTheSave_UnlessDeleteDataOrAnotherBuildVersion()
	{
		string prefs = new Session().ToMenu().Prefs;
		GameManager.Data.Coins = 555;
		DataManager.Save();
		new Session(prefs).ToMenu();
		// A relaunch over the same save keeps the 555 coins.
		Assert.Equal(555, GameManager.Data.Coins);

		// The replaced MainMenu sets DeleteData, so the save is rebuilt with 100 coins.
		new Session(prefs, s => Host.RegisterScene("MainMenu", () => {
			Scenes.MainMenu();
			GameObject.Find("GameSetup").GetComponent<GameSetup>().DeleteData = true;
		})).ToMenu();
		Assert.Equal(100, GameManager.Data.Coins);

		GameManager.Data.Coins = 555;
		DataManager.Save();
		// Storing another BuildVersion value also makes the next launch rebuild the save.
		PlayerPrefs.SetFloat("BuildVersion", 0.057f);
		new Session(prefs).ToMenu();
		Assert.Equal(100, GameManager.Data.Coins);
	}

	[Fact]
	public void Save_AllOfTheDataSurvivesARestart_DictionariesIncluded()
	{
		string prefs = new Session().ToMenu().Prefs;
		GameAA d = GameManager.Data;
		d.Coins = 321;
		d.MaxDistance = 42;
		d.Levels = new System.Collections.Generic.List<Level> { new Level { Name = "Level1" } };
		d.Challenges[2].Reached = true;
		d.Ninos[1].NextUpgradeId["Trees"] = 4;
		d.Ninos[0].NinoProps["Speed"] = 2.5f;
		// Nested dictionary and list entries are changed too, so the round trip covers them.
		d.Ninos[0].Upgrades["Speed"][5] = 0.75f;
		d.Ninos[1].UpgradesPrices["HeartFreq"].Add(99);
		DataManager.Save();
		string saved = PlayerPrefs.GetString("Data");

		new Session(prefs).ToMenu();
		Assert.NotSame(d, GameManager.Data);
		Assert.Equal(4, GameManager.Data.Ninos[1].NextUpgradeId["Trees"]);
		Assert.Equal(0.75f, GameManager.Data.Ninos[0].Upgrades["Speed"][5]);
		DataManager.Save();
		// Saving the reloaded data gives the same string as before, so nothing is lost or changed
		// by loading.
		Assert.Equal(saved, PlayerPrefs.GetString("Data"));
	}
}
