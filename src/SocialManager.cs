/*
 * Authenticates the local user through Unity's Social API on Start; score submission and the
 * leaderboard view do nothing until that succeeds.
 */
using UnityEngine;

public class SocialManager : MonoBehaviour {

	private static bool loggedIn = false;
	
	private const string BEST_SCORE_LEADERBOARD = "best_score";
	
	public GameObject scoreButton = null;
	
	// Use this for initialization
	void Start () {
		Social.localUser.Authenticate(ProcessAuthentication);
	}
	
	void ProcessAuthentication(bool success) {
		if (success) {
			Debug.Log ("Authenticated");
			
			loggedIn = true;
		}
		else {
			Debug.Log ("Failed to authenticate");
		}
	}

	public static void SubmitHighScore(int score) {
		if (loggedIn) {
			// A failed report is only logged and never retried.
			Social.ReportScore(score, BEST_SCORE_LEADERBOARD, success => {
				if (!success) {
					Debug.Log ("Failed to report score");
				}
			});
		}
	}
	
	public static void ShowLeaderboard() {
		if (loggedIn) {
			Social.ShowLeaderboardUI();
		}
	}
}
