using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts from an empty scene and its own empty PlayerPrefs file.
public abstract class GameTest
{
	protected GameTest()
	{
		Environment.SetEnvironmentVariable("PLAYERPREFS", Path.GetTempFileName());
		Engine.Reset();
	}

	// Plays a first run (Environment "TheStart") from the menu: the player starts seated in the start
	// room, which has no zombies, and the fire button stands him up once he may leave the camp.
	protected static Transform StandUp()
	{
		Host.Run("click Play");
		Host.Wait(2.5f);
		Host.Run("click Shoot");
		Host.Wait(1f);
		return Find("Player").transform;
	}

	// What the game printed while run ran.
	protected static string Log(Action run)
	{
		TextWriter console = Console.Out;
		StringWriter log = new StringWriter();
		Console.SetOut(log);
		try { run(); }
		finally { Console.SetOut(console); }
		return log.ToString();
	}

	protected static GameObject Find(string name) { return GameObject.Find(name); }
	protected static bool Active(string name) { return Find(name) != null; }
	protected static string Sprite(GameObject go) { return go.GetComponent<tk2dSprite>().CurrentSprite.name; }
	protected static string Sprite(string name) { return Sprite(Find(name)); }
	protected static string Label(string name) { return Find(name).GetComponent<tk2dTextMesh>().text; }
}
