using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using Prime31;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>A start of the program, as the example makes it, with its own PlayerPrefs file.</summary>
public class Session
{
	public readonly StringWriter Log = new StringWriter();
	public readonly string Prefs;
	readonly Commands commands;

	public Session(string prefs = null, Action<Session> beforeStart = null)
	{
		Console.SetOut(Log);
		CultureInfo.CurrentUICulture = new CultureInfo("en-US");
		Prefs = prefs ?? Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".xml");
		PlayerPrefs.FilePath = Prefs;
		Host.Reset();
		PlayGameServices.signOut();
		PlayGameServices.achievements.Clear();
		PlayGameServices.scores.Clear();
		UnityEngine.Random.InitState(7);
		GameManager.Data = new GameAA();
		// A new program starts with no ambient asked for.
		typeof(AudioManager).GetField("lastClip", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, string.Empty);
		Scenes.Register();
		if (beforeStart != null) beforeStart(this);
		Host.Load("Intro");
		commands = new Commands(Log);
	}

	/// <summary>Runs typed commands and gives what was printed meanwhile.</summary>
	public string Do(params string[] lines)
	{
		int start = Log.GetStringBuilder().Length;
		foreach (string line in lines) commands.Execute(line);
		return Log.ToString().Substring(start);
	}

	public Session ToMenu() { Do("wait 7.5"); return this; }

	/// <summary>From the menu into a running game, unpaused.</summary>
	public GameController ToGame()
	{
		ToMenu().Do("click Play", "wait 0.1", "click Resume", "wait 1");
		return Find<GameController>();
	}

	/// <summary>The player moves one lane forward and reports the step as its script does.</summary>
	public void Step(int x, int type = 0)
	{
		Do("send Player set_position " + x + ",0,0", "send GameController AddStep " + type, "wait 0.2");
	}

	public static T Find<T>() { return Host.Objects().SelectMany(g => g.GetComponents<T>()).FirstOrDefault(); }
	public static GameObject Obj(string name) { return GameObject.Find(name); }
	public static string Text(string name) { return Obj(name).GetComponent<UnityEngine.UI.Text>().text; }
	public static bool Shown(string name) { return Obj(name) != null; }
}
