using System;
using System.IO;
using UnityEngine;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Builds scenes from the game's components on the engine stand-in and plays them.
/// </summary>
public static class Scene
{
	/// <summary>Forgets every object and the game's static state.</summary>
	public static void Reset()
	{
		Host.Reset();
		PlayerPrefs.DeleteAll();
		PopManager.ClearPoppables();
		Messenger.instance = new Messenger();
		Evvivan.instance = new Evvivan();
		EvvivanGameSummary.shown = 0;
		PlayerData.playingFromBeginning = PlayerData.recordDemo = PlayerData.cleared = false;
		PlayerData.totalTime = 300;
		PlayerData.timeLeft = 300;
		PlayerData.timerState = TimerState.Stopped;
		PlayerData.mapLocation = PlayerData.nextMapLocation = MapLocation.None;
		Screen.fullScreen = false;
		Application.absoluteURL = "";
		Level.RegisterScenes();
	}

	/// <summary>Loads the example's Beach level and lets the player land.</summary>
	public static GameObject Beach()
	{
		Reset();
		Application.LoadLevel("Beach");
		Host.Run(1);
		return GameObject.FindWithTag("Player");
	}

	/// <summary>A scene of its own, with the objects every level keeps.</summary>
	public static void Build(Action build)
	{
		Reset();
		Host.Build(() => { Level.BuildPersistent(); build(); });
	}

	/// <summary>A trigger box holding the given component.</summary>
	public static T Trigger<T>(Vector3 position, Vector3 size) where T : Component
	{
		GameObject go = Level.Obj(typeof(T).Name, position);
		Level.Box(go, size, true);
		return Level.Add<T>(go);
	}

	public static void Hold(string button, float seconds)
	{
		Input.SetButton(button, true);
		Host.Run(seconds);
		Input.SetButton(button, false);
		Host.Step(1f / 60);
	}

	public static void Press(string button) { Hold(button, 1f / 60); }

	public static void Walk(float axis, float seconds)
	{
		Input.SetAxis("Horizontal", axis);
		Host.Run(seconds);
		Input.SetAxis("Horizontal", 0);
	}

	public static T Get<T>(string name) where T : Component { return (T)GameObject.Find(name).GetComponent(typeof(T)); }

	public static string Text(string name) { return Get<TextMesh>(name).text; }

	public static string LastSound() { AudioClip c = ((AudioSource)GameSounds.instance.player.GetComponent(typeof(AudioSource))).lastOneShot; return c ? c.name : null; }

	/// <summary>The newest ticker row.</summary>
	public static string Ticker()
	{
		GameObject[] rows = GameObject.FindGameObjectsWithTag("TextEvent");
		return ((TextMesh)rows[rows.Length - 1].GetComponent(typeof(TextMesh))).text;
	}

	public static int CountNamed(string name)
	{
		int n = 0;
		foreach (GameObject go in GameObject.FindGameObjectsWithTag("Untagged")) if (go.name == name) n++;
		return n;
	}

	public static int Combo(string type) { return ((ScoreCombo)ScoreKeeper.instance.GetCombo(type)).currentCombo; }

	public static bool Achieved(int id) { return EvvivanAchievements.instance.done.Contains(id); }

	/// <summary>What the game logs while the action runs.</summary>
	public static string Log(Action action)
	{
		TextWriter old = Console.Out;
		StringWriter log = new StringWriter();
		Console.SetOut(log);
		try { action(); }
		finally { Console.SetOut(old); }
		return log.ToString();
	}
}
