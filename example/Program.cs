// The example host, doing the engine's part that Unity would: it loads a level (MainMenu unless one
// is named), then plays a step for each line of standard input and prints what a player would see
// and hear.
using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

public static class Program {

	public static void Main(string[] args)
	{
		Engine.echo = Console.WriteLine;
		Start(args.Length > 0 ? args[0] : "MainMenu");
		string line;
		while (!Engine.quit && (line = Console.ReadLine()) != null)
		{
			Step(line);
			GameObject player = GameObject.Find("Player");
			Console.WriteLine("[" + Application.loadedLevelName + " t=" + Time.time.ToString("0.00", CultureInfo.InvariantCulture) + (player ? " player " + player.transform.position : "") + "]");
			foreach (string item in Engine.gui)
			{
				Console.WriteLine("  " + item);
			}
		}
	}

	public static void Start(string level)
	{
		Engine.Reset();
		Engine.builder = Levels.Build;
		Engine.Load(level);
	}

	/// <summary>
	/// One line of input: KeyCode names and gamepad buttons held, axes as Name=value with _ for a
	/// space, pad for a gamepad connected, and xN to hold it all for N frames.
	/// </summary>
	public static void Step(string line)
	{
		List<string> held = new List<string>();
		Dictionary<string, float> axes = new Dictionary<string, float>();
		bool pad = false;
		int frames = 1, n;
		foreach (string word in line.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries))
		{
			string[] parts = word.Split('=');
			if (word == "pad")
				pad = true;
			else if (parts.Length == 2)
				axes[parts[0].Replace('_', ' ')] = float.Parse(parts[1], CultureInfo.InvariantCulture);
			else if (word[0] == 'x' && int.TryParse(word.Substring(1), out n))
				frames = n;
			else
				held.Add(word);
		}
		Input.Set(held, axes, pad);
		for (int i = 0; i < frames && !Engine.quit; i++)
		{
			Engine.Frame();
		}
	}
}
