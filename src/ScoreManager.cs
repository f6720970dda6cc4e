using UnityEngine;

public class ScoreManager : MonoBehaviour {
	
	private static int score = 0;
	
	public static void IncrementScore(int amount)
	{
		score += amount;
		
		GameManager.instance.SetScore(score);
	}
	
	public static void ResetScore()
	{
		score = 0;
		
		GameManager.instance.SetScore(score);
	}
	
	public static bool IsHighScore()
	{
		int bestScore = ObfuscatedPrefs.GetInt("bestscore", 0);
		
		ObfuscatedPrefs.SetInt("lastscore", score);
		
		SocialManager.SubmitHighScore(score);
		
		// Ties count as new bests, so best 10 and score 10 return true; every call has already
		// saved lastscore and submitted the score.
		if (score >= bestScore) {
			
			ObfuscatedPrefs.SetInt("bestscore", score);
			return true;
		}
		
		return false;
	}

	public static int GetBestScore()
	{
		return ObfuscatedPrefs.GetInt("bestscore", 0);
	}

	public static int GetLastScore()
	{
		return ObfuscatedPrefs.GetInt("lastscore", 0);
	}

	public static int GetScore()
	{
		return score;
	}
}
