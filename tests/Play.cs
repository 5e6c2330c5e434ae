using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Plays the example's levels from typed keys, as a player would, and reads what came of it.</summary>
static class Play {

	public static void Level(string level) { Program.Start(level); }

	public static void Keys(params string[] lines)
	{
		foreach (string line in lines) Program.Step(line);
	}

	/// <summary>Holds the keys a frame at a time until the line is logged, at most the frames given.</summary>
	public static void Until(string logged, string keys, int frames)
	{
		for (int i = 0; i < frames && !Engine.log.Contains(logged); i++) Program.Step(keys);
		Assert.Contains(logged, Engine.log);
	}

	public static GameObject Find(string name) { return GameObject.Find(name); }
	public static T Get<T>(string name) where T : Component { return GameObject.Find(name).GetComponent<T>(); }
	public static Vector3 At(string name) { return GameObject.Find(name).transform.position; }
	public static void Put(string name, float x, float y, float z) { GameObject.Find(name).transform.position = new Vector3(x, y, z); }
	public static int Heard(string line) { return Engine.log.Count(l => l == line); }
	public static bool Logged(string line) { return Engine.log.Contains(line); }
	public static float Distance(string a, string b) { return (At(a) - At(b)).magnitude; }
}
