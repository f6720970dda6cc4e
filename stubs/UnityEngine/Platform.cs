// Stand-in for the Unity engine (not Unity's code): the platform's services as the game uses them.
// Application prints the addresses it is asked to open; PlayerPrefs are kept in memory; the screen
// is a phone's; Resources holds no assets. Social is a plain sign-in stand-in: the local player
// signs in, and it keeps the best score reported to each board and prints the boards when shown.
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Application
	{
		public static int targetFrameRate;

		internal static string openedURL;

		public static void OpenURL(string url)
		{
			openedURL = url;
			System.Console.WriteLine("[open] " + url);
		}

		public static void Quit()
		{
			Host.quitRequested = true;
		}
	}

	public static class PlayerPrefs
	{
		internal static Dictionary<string, object> prefs = new Dictionary<string, object>();

		public static bool HasKey(string key)
		{
			return prefs.ContainsKey(key);
		}

		public static int GetInt(string key, int defaultValue = 0)
		{
			object value;
			return prefs.TryGetValue(key, out value) && value is int ? (int)value : defaultValue;
		}

		public static void SetInt(string key, int value)
		{
			prefs[key] = value;
		}

		public static string GetString(string key, string defaultValue = "")
		{
			object value;
			return prefs.TryGetValue(key, out value) && value is string ? (string)value : defaultValue;
		}

		public static void SetString(string key, string value)
		{
			prefs[key] = value;
		}

		public static void DeleteKey(string key)
		{
			prefs.Remove(key);
		}

		/// <summary>
		/// The stand-in keeps its prefs in memory for as long as the host runs, saved or not.
		/// </summary>
		public static void Save()
		{
		}
	}

	public static class Screen
	{
		public static int width { get { return 1080; } }

		public static int height { get { return 1920; } }

		public static float dpi { get { return 420; } }
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			System.Console.WriteLine(message);
		}
	}

	public static class Resources
	{
		/// <summary>
		/// Every path loads a blank GameObject named after it, kept out of the scene as an asset is.
		/// </summary>
		public static Object Load(string path, System.Type systemTypeInstance)
		{
			GameObject asset = new GameObject(path.Substring(path.LastIndexOf('/') + 1));
			Host.objects.Remove(asset);
			return asset;
		}
	}

	public static class Shader
	{
		public static void WarmupAllShaders()
		{
		}
	}

	public static class Social
	{
		public static LocalUser localUser = new LocalUser();

		internal static Dictionary<string, long> boards = new Dictionary<string, long>();

		public class LocalUser
		{
			public bool authenticated { get; private set; }

			public void Authenticate(System.Action<bool> callback)
			{
				authenticated = true;
				callback(true);
			}
		}

		public static void ReportScore(long score, string board, System.Action<bool> callback)
		{
			long best;
			if (localUser.authenticated && (!boards.TryGetValue(board, out best) || score > best)) {
				boards[board] = score;
			}
			callback(localUser.authenticated);
		}

		public static void ShowLeaderboardUI()
		{
			if (boards.Count == 0) { System.Console.WriteLine("[leaderboard] no scores yet"); }
			foreach (KeyValuePair<string, long> board in boards) {
				System.Console.WriteLine("[leaderboard] " + board.Key + ": best " + board.Value);
			}
		}
	}
}
