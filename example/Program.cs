using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

/// <summary>
/// The start: loads the game's scene into the engine stand-in, then takes one command a line (a
/// button's GameManager method, tap, up, wait S, quit) and prints what the screen shows after each.
/// </summary>
public static class Program
{
	/// <summary>
	/// Each name must be a public GameManager method with no parameters, because GetMethod looks it
	/// up by name and Invoke passes no arguments.
	/// </summary>
	static string[] buttons = {
		"PlayCoinsButton", "PlayBlockyButton", "InGamePauseButton", "InGameResumeButton",
		"InGameMainMenuButton", "InGameRestartButton", "ShowRemoveAdsMenuButton", "RemoveAdsButton",
		"RestorePurchaseButton", "ShowHighScoreButton", "RateGameButton", "ShareButton", "ShareVideo",
		"QuitGame"
	};

	public static void Main()
	{
		// The invariant culture keeps the decimal point a dot, both in the printed numbers and
		// when float.TryParse reads the wait argument, whatever the machine's locale.
		CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		Console.WriteLine("Commands, one a line: " + string.Join(", ", buttons) + ", tap, up, wait S, quit");
		Host.Load(Scene.Build);
		// Running one frame before the first report means every behaviour's Start has already run.
		Host.Frame();
		Show();
		string line;
		// The loop also ends once a game method sets Host.quitRequested, or when input runs out.
		while (!Host.quitRequested && (line = Console.ReadLine()) != null) {
			string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			float seconds;
			if (words.Length == 0) {
				continue;
			}
			else if (words[0] == "quit") {
				break;
			}
			else if (buttons.Contains(words[0]) && words.Length == 1) {
				// As a button calls it, in a frame of its own.
				typeof(GameManager).GetMethod(words[0]).Invoke(GameManager.instance, null);
				Host.Frame();
			}
			else if (line.Trim() == "tap") {
				Host.Click();
				Host.Frame();
			}
			else if (line.Trim() == "up") {
				Host.PressKey("up");
				Host.Frame();
			}
			else if (words[0] == "wait" && words.Length == 2 && float.TryParse(words[1], out seconds) && seconds >= 0) {
				Host.Run(seconds);
			}
			else {
				Console.WriteLine("unknown command: " + line.Trim());
				// Continuing here skips Show, so a bad command prints only the error.
				continue;
			}
			Show();
		}
	}

	static void Show()
	{
		GameManager game = GameManager.instance;
		BirdControl bird = game.bird;
		GameObject[] screens = {
			game.mainMenuCanvas, game.titleImage, game.inGameCanvas, game.inGamePausedCanvas,
			game.tapToStartCanvas, game.summaryCanvas, game.removeAdCanvas
		};
		Console.WriteLine("t=" + Time.time.ToString("0.00") + "s  screens: " + string.Join(" ", screens.Where(s => s.activeSelf).Select(s => s.name)));
		Console.Write("  score: " + game.scoreText.shownText);
		if (game.summaryCanvas.activeSelf) {
			Console.Write("  summary: " + game.summaryScoreText.shownText + ", " + game.summaryBestText.shownText);
		}
		Console.WriteLine();
		Console.WriteLine("  bird at " + Position(bird.transform) + ", size " + bird.birdFatBody.localScale.x.ToString("0.00") + (bird.birdTransform.gameObject.activeSelf ? ", alive" : ", popped"));
		// Only coins, mines and nests with x strictly between -10 and 13 are listed, which takes
		// in the spawn point at x = 12.
		string ahead = string.Join(", ", UnityEngine.Object.FindObjectsOfType<MonoBehaviour>()
			.Where(b => (b is Coin || b is Mine || b is Nest) && b.transform.position.x > -10 && b.transform.position.x < 13)
			.Select(b => b.GetType().Name.ToLower() + " " + Position(b.transform)));
		Console.WriteLine("  on screen: " + (ahead == "" ? "-" : ahead));
		Console.WriteLine("  sounds: " + string.Join(", ", game.audio.played.Concat(bird.audio.played)));
		// Clearing the logs after printing means the next report lists only the sounds played
		// since this one.
		game.audio.played.Clear();
		bird.audio.played.Clear();
	}

	static string Position(Transform t)
	{
		return "(" + t.position.x.ToString("0.0") + ", " + t.position.y.ToString("0.0") + ")";
	}
}
