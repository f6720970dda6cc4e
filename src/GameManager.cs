/*
 * Runs the screen flow of menu, start wait, play, pause and summary, switching canvases and
 * driving the bird. PauseGame keeps the static gamePaused flag, read by the bird and moving
 * objects, in step with the bird's own pause state. A play button resets the bird and, a frame
 * later, waits for a tap that unfreezes it, starts the spawners and flaps. A pop returns through
 * ShowSummary, which shows scores, ends the round and paces full-screen ads.
 */
using UnityEngine;
using System.Collections;

public class GameManager : MonoBehaviour 
{
	public enum GAME_TYPE
	{
		GAME_FATTY_BIRD,
		GAME_BLOCKY_BIRD,
		GAME_COINS,		
		GAME_COINS5
	}
	
	public static GameManager instance;
		
	public GameObject mainMenuCanvas;
	public GameObject inGameCanvas;
	public GameObject inGamePausedCanvas;
	public GameObject summaryCanvas;
	public GameObject tapToStartCanvas;
	public GameObject removeAdCanvas;	
	public GameObject titleImage;
	
	public Transform birdMenuPosition;
	public Transform birdGamePosition;
	
	public SpawnerManager spawners;
	public tk2dTextMesh scoreText;
	public tk2dTextMesh summaryScoreText;
	public tk2dTextMesh summaryBestText;
		
	public AudioClip buttonPressSound;
	public AudioClip audioHighscore;
	
	public BirdControl bird;
	
	public static GAME_TYPE gameType;
	
	public static float groundSpeed = 11f;
	public static float nestSpawnTime = 5f;
	
	private bool waitToStartGame;
	
	public static bool gamePaused = true;
	
	private int displayAdCounter;
	private int targetScore;
	private int score;
	
	void Awake () 
	{		
			
		// The first GameManager to wake keeps the shared instance.
		if(!instance)
		{
			instance = this;
		}
		
		displayAdCounter = 0;
		
		Application.targetFrameRate = 60;
		
		waitToStartGame = false;
		
		//hide
		inGamePausedCanvas.SetActive(false);
		inGameCanvas.SetActive(false);
		summaryCanvas.SetActive(false);
		tapToStartCanvas.SetActive(false);
		removeAdCanvas.SetActive(false);
	
		//show
		mainMenuCanvas.SetActive(true);
		titleImage.SetActive(true);
		
		bird.transform.position = birdMenuPosition.position;
			
		PauseGame(true);
		bird.PlayMenuFlapAnim();
		
	}
	
	void Start () 
	{
		Shader.WarmupAllShaders();
		TordaDor.Initialize();
		
	}	
	
	public void PauseGame(bool pause)
	{		
		if(pause)
		{
			gamePaused = true;
			bird.PauseBird(true);
		}
		else
		{	
			gamePaused = false;
			bird.PauseBird(false);
		}
	}
	
	//menu input
	public void PlayCoinsButton()
	{
		gameType = GameManager.GAME_TYPE.GAME_COINS;		
		audio.PlayOneShot(buttonPressSound);
		PlayGame();
	}
	
	public void PlayBlockyButton()
	{
		gameType = GameManager.GAME_TYPE.GAME_BLOCKY_BIRD;
		audio.PlayOneShot(buttonPressSound);
		PlayGame();
	}
 	
	private void PlayGame()
	{
		bird.transform.position = birdGamePosition.position;
		
		//hide
		mainMenuCanvas.SetActive(false);
		titleImage.SetActive(false);	
		inGamePausedCanvas.SetActive(false);
		summaryCanvas.SetActive(false);
		removeAdCanvas.SetActive(false);
		
		//show
		inGameCanvas.SetActive(true);	

		
		StartCoroutine(CallStartGame());
	}
	
	IEnumerator CallStartGame()
	{	
		waitToStartGame = false;
		bird.ResetBird();
		// Waiting a frame keeps the click that pressed the play button, which GetMouseButtonDown
		// still reports that frame, from counting as the start tap.
		yield return 1;
		waitToStartGame = true;
		tapToStartCanvas.SetActive(true);
	}	
	
	void doStart()
	{
		audio.PlayOneShot(buttonPressSound);
			
		bird.FreezeBird(false);
		PauseGame(false);
		
		// BroadcastMessage reaches the spawners and their children; DontRequireReceiver avoids
		// errors where none handles StartGame.
		spawners.BroadcastMessage("StartGame", SendMessageOptions.DontRequireReceiver);
		
		bird.DoFlap();	
		TordaDor.BeginRecording();
	}
	
	void Update() 	
	{
		if(waitToStartGame)
		{
			bool startTapped = false;
			if(Input.GetMouseButtonDown(0))
			{
				startTapped = true;
				
			}
			
			//detect click or tap
			for(int i = 0; i < Input.touchCount; i++)
			{
				if(Input.GetTouch(i).phase == TouchPhase.Began)
				{					
					startTapped = true;
					break;				
				}
			}	
			
			if(startTapped)
			{
				tapToStartCanvas.SetActive(false);
				doStart();
				waitToStartGame = false;
			}
		}
	}
	
	
	IEnumerator CallContinueGame()
	{
		// Unpausing half a second after resume gives the player time before play restarts.
		yield return new WaitForSeconds(0.5f);
		PauseGame(false);
	}	
	
	public void InGamePauseButton()
	{
		audio.PlayOneShot(buttonPressSound);	
		TordaDor.PauseRecording();
		
		// A resume within the last half second must not unpause behind the pause menu.
		StopCoroutine("CallContinueGame");
		PauseGame(true);
		
		inGamePausedCanvas.SetActive(true);
		inGameCanvas.SetActive(false);
		
		
	}	
	public void InGameResumeButton()
	{
		audio.PlayOneShot(buttonPressSound);	
		TordaDor.ResumeRecording();
		
		inGamePausedCanvas.SetActive(false);
		inGameCanvas.SetActive(true);
		
		// Started by name so InGamePauseButton can stop it, since StopCoroutine with a string
		// stops only coroutines started by name.
		StartCoroutine("CallContinueGame");
	}
	
	public void AdToMainMenuButton()
	{
		InGameMainMenuButton();
	}
	
	public void InGameMainMenuButton()
	{
		audio.PlayOneShot(buttonPressSound);	
		
		
		bird.SetBirdToMenu(birdMenuPosition.position);
		
		inGamePausedCanvas.SetActive(false);
		inGameCanvas.SetActive(false);
		removeAdCanvas.SetActive(false);
		mainMenuCanvas.SetActive(true);
		titleImage.SetActive(true);
		summaryCanvas.SetActive(false);
		
		EndGame();
		bird.PlayMenuFlapAnim();
		
	}	
	
	public void InGameRestartButton()
	{
		audio.PlayOneShot(buttonPressSound);	
		EndGame();		
		PlayGame();		
		
	}
	
	public void ShowHighScoreButton()
	{
		SocialManager.ShowLeaderboard();
	}	
	
	public void RateGameButton()
	{
		Application.OpenURL("http://itunes.apple.com/app/idYOUR_APP_ID");
	}
	
	public void ShareButton()
	{
		int lastScore = ScoreManager.GetLastScore();
		string s = "Addicted! I just scored " + lastScore + " in #FattyBird -> itunes.apple.com/app/idYOUR_APP_ID";
		// EscapeDataString percent-encodes the message so spaces and the # stay inside one text
		// parameter.
		Application.OpenURL("http://twitter.com/intent/tweet?text=" + System.Uri.EscapeDataString(s));
	}
	
	
	public void ShowRemoveAdsMenuButton()
	{
		audio.PlayOneShot(buttonPressSound);
		HideAllCanvas();
		removeAdCanvas.SetActive(true);
	}
	
	public void RemoveAdsButton()
	{
		audio.PlayOneShot(buttonPressSound);
		IAPManager.PurchaseRemoveAds();
	}
	
	public void RestorePurchaseButton()
	{
		audio.PlayOneShot(buttonPressSound);
		IAPManager.RestoreIAP();
	}	
	
	public void ShareVideo()
	{
		TordaDor.ViewLastRecording();
	}
	
	public void ShowSummary()
	{
		PauseGame(true);	
		StartCoroutine(DelayStopRecording());
		
		if(ScoreManager.IsHighScore())
		{
			audio.PlayOneShot(audioHighscore);
		}
		
		summaryScoreText.text = "Score: " + ScoreManager.GetScore().ToString();
		summaryScoreText.Commit();
		
		summaryBestText.text = "Best: " + ScoreManager.GetBestScore().ToString();
		summaryBestText.Commit();
		
		inGameCanvas.SetActive(false);
		inGamePausedCanvas.SetActive(false);
		summaryCanvas.SetActive(true);
		
		EndGame();
		displayAdCounter ++;
		// Counter 1 requests an ad, 2 does nothing and 3 shows it, so a full-screen ad appears
		// every third summary.
		if(displayAdCounter % 3 == 0)
		{
			AdManager.ShowMenuFullScreen();
		}
		else if(displayAdCounter % 3 == 1)
		{
			AdManager.RequestMenuFullScreen();
		}
		
		GA.API.Design.NewEvent("GamePlayed:" + ScoreManager.GetScore());
	}	
	
	
	IEnumerator DelayStopRecording()
	{
		yield return new WaitForSeconds(0.6f);
		TordaDor.StopRecording();	
	}
	
	
	private void EndGame()
	{
		spawners.BroadcastMessage("EndGame", SendMessageOptions.DontRequireReceiver);
		spawners.CleanUp();
	}
	
	public void SetScore(int s)
	{
		targetScore = s;		
		StartCoroutine(ScoreAnim());		
	}
	
	
	private IEnumerator ScoreAnim()
	{
		// Counts up one point per 0.05 s, e.g. 3 to 7 takes 0.2 s; a lower target skips the loop
		// and jumps.
		while(score < targetScore)
		{		
			score ++;		
			scoreText.text = score.ToString();
			yield return new WaitForSeconds(0.05f);
		}
		score = targetScore;	
		scoreText.text = score.ToString();
		scoreText.Commit();
	}
	
	public void QuitGame()
	{
		Application.Quit();	
	}
	
	void HideAllCanvas()
	{
		mainMenuCanvas.SetActive(false);
		inGameCanvas.SetActive(false);
		inGamePausedCanvas.SetActive(false);
		summaryCanvas.SetActive(false);
		tapToStartCanvas.SetActive(false);
		removeAdCanvas.SetActive(false);
	}
	
}
