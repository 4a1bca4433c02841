/*
 * Turns the command-line words, or DefaultPlay when none are given, into pairs of action and
 * duration, and returns 1 on an unknown word before the engine is touched. It then resets Host,
 * registers the scenes, loads Beach and plays each pair by holding its input for that time. Last
 * it prints the score, combos, fruit, time left, player position, ticker rows and the state of the
 * box and the crab.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

/// <summary>
/// The start: does the engine's part. Registers the scenes, loads Beach and plays it from timed
/// input, e.g. "right 2 jump pop wait 1": each word holds its input for the seconds after it
/// (0.3 when none is given).
/// </summary>
public static class Program
{
	const string DefaultPlay = "wait 1 right 1.5 pop wait 1 right 1.2 jump 0.4 right 2.5 wait 1";
	static readonly string[] Actions = { "right", "left", "run", "jump", "pop", "wait" };

	public static int Main(string[] args)
	{
		string[] words = (args.Length > 0 ? string.Join(" ", args) : DefaultPlay).Split(' ', StringSplitOptions.RemoveEmptyEntries);
		List<KeyValuePair<string, float>> plays = new List<KeyValuePair<string, float>>();
		for (int i = 0; i < words.Length; i++)
		{
			string action = words[i];
			if (Array.IndexOf(Actions, action) < 0)
			{
				Console.WriteLine("unknown input: " + action + " (use " + string.Join(", ", Actions) + ")");
				return 1;
			}
			float seconds;
			// A next word that parses as a number is taken as the duration and skipped; otherwise
			// it is read as the next action, so "jump 0.4 pop wait" gives jump 0.4, pop 0.3 and
			// wait 0.3.
			if (i + 1 < words.Length && float.TryParse(words[i + 1], NumberStyles.Float, CultureInfo.InvariantCulture, out seconds)) i++;
			else seconds = 0.3f;
			plays.Add(new KeyValuePair<string, float>(action, seconds));
		}
		Host.Reset();
		Level.RegisterScenes();
		Application.LoadLevel("Beach");
		foreach (KeyValuePair<string, float> play in plays) Play(play.Key, play.Value);
		Report();
		return 0;
	}

	static void Play(string action, float seconds)
	{
		// run holds Fire2 with the axis at 1; wait holds nothing and leaves the axis at 0.
		string button = action == "jump" ? "Jump" : action == "pop" ? "Pop" : action == "run" ? "Fire2" : null;
		float axis = action == "right" || action == "run" ? 1 : action == "left" ? -1 : 0;
		Console.WriteLine("> " + action + " " + seconds.ToString(CultureInfo.InvariantCulture));
		Input.SetAxis("Horizontal", axis);
		if (button != null) Input.SetButton(button, true);
		// Run plays round(seconds × 60) frames, so 0.3 s is 18 frames and 0.4 s is 24, and the
		// input is released only after them.
		Host.Run(seconds);
		Input.SetAxis("Horizontal", 0);
		if (button != null) Input.SetButton(button, false);
	}

	static void Report()
	{
		ScoreKeeper keeper = ScoreKeeper.instance;
		GameObject player = GameObject.FindWithTag("Player");
		Poppable box = (Poppable)GameObject.Find("Box").GetComponent(typeof(Poppable));
		Console.WriteLine("--- " + Application.loadedLevelName + " ---");
		Console.WriteLine("score: " + keeper.scoresGame.total + " (shown \"" + Text("Score") + "\")");
		Console.WriteLine("combos: collect x" + ((ScoreCombo)keeper.GetCombo("collect")).currentCombo + ", kill x" + ((ScoreCombo)keeper.GetCombo("kill")).currentCombo + ", checkpoint x" + ((ScoreCombo)keeper.GetCombo("checkpoint")).currentCombo);
		Console.WriteLine("fruit: apples " + PlayerData.GetNumFruits(Fruit.Apple) + ", bananas " + PlayerData.GetNumFruits(Fruit.Banana) + ", cherries " + PlayerData.GetNumFruits(Fruit.Cherry));
		Console.WriteLine("time left: " + PlayerData.timeLeft.ToString("F2", CultureInfo.InvariantCulture) + " (shown \"" + Text("Timer") + "\")");
		Console.WriteLine("player: " + (player ? player.transform.position.ToString() : "none"));
		foreach (GameObject row in GameObject.FindGameObjectsWithTag("TextEvent"))
			Console.WriteLine("ticker: " + ((TextMesh)row.GetComponent(typeof(TextMesh))).text);
		GameObject crab = GameObject.Find("Crab");
		// A crab that is gone, or whose PopController reports spawning, counts as killed.
		bool killed = !crab || ((PopController)crab.GetComponent(typeof(PopController))).spawning;
		Console.WriteLine("box layer: " + box.GetCurrentPopLayer() + ", crab " + (killed ? "killed" : "alive"));
	}

	static string Text(string name)
	{
		return ((TextMesh)GameObject.Find(name).GetComponent(typeof(TextMesh))).text;
	}
}
