using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using UnityEngine;

/// <summary>
/// Plays the example's scene. A launch is a new process for the game: its static state starts over.
/// A fresh install also starts the stored prefs, the store and the leaderboard over.
/// </summary>
static class Game
{
	// The game's static fields as a new process has them, read before any test plays.
	static Dictionary<FieldInfo, object> firstValues = new Dictionary<FieldInfo, object>();

	static Game()
	{
		foreach (Type type in typeof(GameManager).Assembly.GetTypes()) {
			if (type.Name.StartsWith("<")) { continue; }
			foreach (FieldInfo field in type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic)) {
				if (!field.IsLiteral) { firstValues[field] = field.GetValue(null); }
			}
		}
	}

	public static GameManager Launch(bool freshInstall = true)
	{
		Host.Clear();
		foreach (KeyValuePair<FieldInfo, object> first in firstValues) {
			first.Key.SetValue(null, first.Value);
		}
		if (freshInstall) {
			PlayerPrefs.prefs.Clear();
			IAP.owned.Clear();
			Social.boards.Clear();
		}
		Host.Load(Scene.Build);
		Host.Frame();
		return GameManager.instance;
	}

	public static void Wait(float seconds)
	{
		Host.Run(seconds);
	}

	public static void Tap()
	{
		Host.Click();
		Host.Frame();
	}

	/// <summary>
	/// A button, in a frame of its own.
	/// </summary>
	public static void Press(Action button)
	{
		button();
		Host.Frame();
	}

	/// <summary>
	/// Play, then the tap that starts the run.
	/// </summary>
	public static BirdControl StartRun()
	{
		Press(GameManager.instance.PlayCoinsButton);
		Tap();
		return GameManager.instance.bird;
	}

	/// <summary>
	/// Keeps the bird above the coins and mines: a tap whenever it sinks below y = 2.5.
	/// </summary>
	public static void FlyHigh(float seconds, Action everyFrame = null)
	{
		for (int i = 0; i < seconds * Host.framesPerSecond; i++) {
			if (GameManager.instance.bird.transform.position.y < 2.5f) { Host.Click(); }
			Host.Frame();
			if (everyFrame != null) { everyFrame(); }
		}
	}

	/// <summary>
	/// Puts a coin, mine or nest from its pool just ahead of the bird, at its height.
	/// </summary>
	public static T Ahead<T>(T item) where T : Component
	{
		item.transform.position = GameManager.instance.bird.transform.position + new Vector3(1.2f, 0, 0);
		return item;
	}

	/// <summary>
	/// Catches coins, then pays them into a nest.
	/// </summary>
	public static void ScoreCoins(int coins)
	{
		for (int i = 0; i < coins; i++) {
			Ahead(ObjectManager.GetCoin());
			Wait(0.05f);
		}
		Ahead(ObjectManager.GetNest()).SetNestActive(true);
		Wait(0.05f);
	}

	/// <summary>
	/// What the stand-ins print while the button runs.
	/// </summary>
	public static string Printed(Action button)
	{
		TextWriter console = Console.Out;
		StringWriter printed = new StringWriter();
		Console.SetOut(printed);
		try {
			Press(button);
		}
		finally {
			Console.SetOut(console);
		}
		return printed.ToString();
	}
}
