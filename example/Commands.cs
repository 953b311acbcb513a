// The host's typed commands: run frames, click a button, press a key or the mouse, send a message
// as the engine or the player's and zombies' scripts do, and show what the scene shows.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public class Commands
{
	readonly TextWriter output;
	/// <summary>
	/// How many Host.Played entries earlier show commands have printed, so each show lists only the
	/// clips played since then.
	/// </summary>
	int played;

	public Commands(TextWriter output) { this.output = output; }

	public void Execute(string line)
	{
		// At most four words, so the fourth keeps its inner spaces: "send Player Say hi there"
		// gives the argument "hi there".
		string[] words = line.Trim().Split(' ', 4, StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0) return;
		try {
			switch (words[0]) {
			case "wait":
				// "wait 1" runs 30 frames of 1/30 s each; a second number sets the frame length.
				Host.Run(Number(words[1]), words.Length > 2 ? Number(words[2]) : 1f / 30f);
				break;
			case "click":
				Button button = Active(words[1]).GetComponent<Button>();
				if (button == null) throw new ArgumentException(words[1] + " is not a button");
				button.onClick.Invoke();
				break;
			case "key":
				// Needs an exact KeyCode name such as Space; an unknown name throws
				// ArgumentException, which is reported below.
				Host.PressKey((KeyCode)Enum.Parse(typeof(KeyCode), words[1]));
				break;
			case "tap":
				Host.PressMouse();
				break;
			case "send":
				Send(Active(words[1]), words[2], words.Length > 3 ? words[3] : null);
				break;
			case "show":
				Show();
				break;
			default:
				output.WriteLine("unknown command: " + words[0]);
				break;
			}
		} catch (Exception e) when (e is ArgumentException || e is IndexOutOfRangeException || e is FormatException || e is OverflowException) {
			output.WriteLine("cannot do '" + line.Trim() + "': " + e.Message);
		}
	}

	/// <summary>
	/// Invariant culture, so "0.5" means a half under any locale.
	/// </summary>
	static float Number(string word) { return float.Parse(word, CultureInfo.InvariantCulture); }

	// The active object of that name, or else of that tag.
	static GameObject Active(string name)
	{
		GameObject go = GameObject.Find(name) ?? GameObject.FindGameObjectWithTag(name);
		if (go == null) throw new ArgumentException("no active object " + name);
		return go;
	}

	// The argument is read as the receiving method's parameter type.
	static void Send(GameObject target, string method, string arg)
	{
		if (arg == null) { target.SendMessage(method); return; }
		// The first component with a one-parameter method of that name decides the argument's
		// type; with none, the text is sent unchanged.
		ParameterInfo parameter = target.GetComponents<Component>().Select(c => Host.Method(c.GetType(), method))
			.Where(m => m != null && m.GetParameters().Length == 1).Select(m => m.GetParameters()[0]).FirstOrDefault();
		target.SendMessage(method, parameter == null ? arg : Parse(arg, parameter.ParameterType));
	}

	static object Parse(string arg, Type type)
	{
		if (type == typeof(string)) return arg;
		if (type.IsEnum) return Enum.Parse(type, arg);
		// Vectors are written as "1,0,2"; too few numbers throw IndexOutOfRangeException, caught
		// in Execute.
		float[] v = type == typeof(Vector3) || type == typeof(Vector2) ? arg.Split(',').Select(Number).ToArray() : null;
		if (type == typeof(Vector3)) return new Vector3(v[0], v[1], v[2]);
		if (type == typeof(Vector2)) return new Vector2(v[0], v[1]);
		if (type == typeof(bool)) return bool.Parse(arg);
		if (typeof(Component).IsAssignableFrom(type)) {
			// For a component parameter the argument names an object, and that object's first
			// component of the type is sent.
			object component = Active(arg).GetComponents<Component>().FirstOrDefault(type.IsInstanceOfType);
			return component ?? throw new ArgumentException(arg + " has no " + type.Name);
		}
		if (type == typeof(GameObject)) return Active(arg);
		// Other types convert from text, such as int from "5"; "5.5" for an int throws
		// FormatException.
		return Convert.ChangeType(arg, type, CultureInfo.InvariantCulture);
	}

	void Show()
	{
		output.WriteLine("scene: " + Application.loadedLevelName);
		foreach (GameObject go in Host.Objects())
			foreach (Text text in go.GetComponents<Text>()) output.WriteLine(go.name + ": " + text.text);
		output.WriteLine("panels: " + string.Join(", ", Host.Objects().Where(g => g.name.EndsWith("Panel")).Select(g => g.name)));
		output.WriteLine("played: " + string.Join(", ", Host.Played.Skip(played)));
		played = Host.Played.Count;
	}
}
