// The start: registers the scenes, loads Intro and runs the typed commands from standard input.
using System;
using UnityEngine;

public static class Program
{
	public static void Main()
	{
		Scenes.Register();
		Host.Load("Intro");
		Commands commands = new Commands(Console.Out);
		string line;
		while ((line = Console.ReadLine()) != null) commands.Execute(line);
	}
}
