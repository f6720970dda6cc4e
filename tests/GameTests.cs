/*
 * Drives the whole game through the Game helper: each test launches a fresh scene, plays it with
 * taps, button presses and waits counted in host frames, then asserts on canvases, pooled objects
 * in the scene, scores, and the flags and counters the platform classes record for ads, purchases,
 * recording, the leaderboard and opened URLs. Every test starts with Game.Launch, which restores
 * the game's static fields, so no test depends on another's leftovers. Positions are world units,
 * with the bird near x = 0 and the world scrolling left.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class GameTests
{
	/// <summary>
	/// The assertions below read this count as the pooled pieces in play, so a piece switched off
	/// by a collector must not be counted.
	/// </summary>
	static int Active<T>() where T : Component
	{
		return Object.FindObjectsOfType<T>().Length;
	}

	/// <summary>
	/// Sorted ascending so that neighbouring entries give the spacing between pieces, whatever
	/// order the scene lists them in.
	/// </summary>
	static float[] Xs<T>() where T : Component
	{
		return Object.FindObjectsOfType<T>().Select(c => c.transform.position.x).OrderBy(x => x).ToArray();
	}

	[Fact]
	public void LaunchShowsTheMenuWithTheBirdFlappingInPlace()
	{
		GameManager game = Game.Launch();
		// After a second of frames the bird must sit exactly on the menu anchor, so the menu holds
		// it still while only its flap animation plays.
		Game.Wait(1);

		Assert.True(game.mainMenuCanvas.activeSelf && game.titleImage.activeSelf);
		Assert.All(new[] { game.inGameCanvas, game.inGamePausedCanvas, game.summaryCanvas, game.tapToStartCanvas, game.removeAdCanvas },
			canvas => Assert.False(canvas.activeSelf));
		Assert.Equal(game.birdMenuPosition.position, game.bird.transform.position);
		Assert.True(game.bird.flapAnim.isPlaying);
		Assert.True(MoPubAndroid.bannerShown);
		Assert.Contains(Object.FindObjectsOfType<Transform>(), t => t.gameObject.name == "KamcordPrefab");
	}

	[Fact]
	public void ATapStartsTheRunAndLaterTapsFlap()
	{
		GameManager game = Game.Launch();
		Game.Press(game.PlayCoinsButton);
		Game.Wait(1);

		Assert.True(game.inGameCanvas.activeSelf && game.tapToStartCanvas.activeSelf);
		Assert.Equal(game.birdGamePosition.position, game.bird.transform.position);

		// The first tap starts recording and throws the bird up: 0.2 s later it is above y = 1.
		Game.Tap();
		Game.Wait(0.2f);

		Assert.False(game.tapToStartCanvas.activeSelf);
		Assert.Equal("recording", Kamcord.state);
		Assert.True(game.bird.transform.position.y > 1);

		// By 0.5 s after the tap gravity has turned the climb into a fall, and a second tap, like
		// the up key later, must make vertical velocity positive again within 0.05 s.
		Game.Wait(0.3f);
		Assert.True(game.bird.GetComponent<Rigidbody2D>().velocity.y < 0);
		Game.Tap();
		Game.Wait(0.05f);
		Assert.True(game.bird.GetComponent<Rigidbody2D>().velocity.y > 0);

		Game.Wait(0.4f);
		Assert.True(game.bird.GetComponent<Rigidbody2D>().velocity.y < 0);
		Host.PressKey("up");
		Game.Wait(0.05f);
		Assert.True(game.bird.GetComponent<Rigidbody2D>().velocity.y > 0);

		// 1.5 s of flight lets the spawner place a coin or mine; it appears between x = 0 and 12,
		// and a smaller x 0.1 s later shows it moving toward the bird.
		Game.FlyHigh(1.5f);
		Component item = Object.FindObjectsOfType<Coin>().Concat<Component>(Object.FindObjectsOfType<Mine>()).First();
		float x = item.transform.position.x;
		Assert.True(x > 0 && x < 12);
		Game.FlyHigh(0.1f);
		Assert.True(item.transform.position.x < x);
	}

	[Fact]
	public void TheWorldScrollsAndCollectorsTakeBackWhatReachesThem()
	{
		Game.Launch();
		Game.StartRun();
		// The leftmost ground and mountain are the starter pieces present at launch.
		Ground starterGround = Object.FindObjectsOfType<Ground>().OrderBy(g => g.transform.position.x).First();
		Mountain starterMountain = Object.FindObjectsOfType<Mountain>().OrderBy(m => m.transform.position.x).First();
		Component[] firstOnes = new Component[2];
		float[] lastX = new float[2];
		bool[] gone = new bool[2];
		float nestTime = 0;

		// Follows the first coin or mine and the first nest until they leave the screen.
		Game.FlyHigh(10, () => {
			// Slot 0 takes a coin, or a mine if no coin is out; slot 1 takes a nest, which must
			// already be active when first seen, and nestTime keeps the game time of that first
			// sighting.
			Component[] now = { (Component)Object.FindObjectOfType(typeof(Coin)) ?? (Component)Object.FindObjectOfType(typeof(Mine)), (Component)Object.FindObjectOfType(typeof(Nest)) };
			for (int i = 0; i < 2; i++) {
				if (firstOnes[i] == null && now[i] != null) {
					firstOnes[i] = now[i];
					nestTime = i == 1 ? Time.time : nestTime;
					Assert.True(i == 0 || ((Nest)now[i]).nestActive);
				}
				if (firstOnes[i] != null && !gone[i]) {
					// lastX stops updating on the frame the item is switched off, so it keeps the
					// last position where it was still active.
					gone[i] = !firstOnes[i].gameObject.activeSelf;
					lastX[i] = gone[i] ? lastX[i] : firstOnes[i].transform.position.x;
				}
			}
		});

		Assert.False(starterGround.gameObject.activeSelf);
		Assert.False(starterMountain.gameObject.activeSelf);
		// Three of each stay active after 10 s because each piece taken back is followed by a new
		// one laid past the last.
		Assert.Equal(3, Active<Ground>());
		Assert.Equal(3, Active<Cloud>());
		Assert.Equal(3, Active<Mountain>());
		// Each new piece was laid after the last one: ground and mountains are 36 wide.
		foreach (float[] x in new[] { Xs<Ground>(), Xs<Mountain>() }) {
			Assert.Equal(36, x[1] - x[0], 2);
			Assert.Equal(36, x[2] - x[1], 2);
		}
		// The first nest must appear no later than 0.1 s after nestSpawnTime.
		Assert.InRange(nestTime, GameManager.nestSpawnTime, GameManager.nestSpawnTime + 0.1f);
		// Each was last seen active as its box met the collector's at x = -12.
		Assert.Equal(new[] { true, true }, gone);
		Assert.All(lastX, x => Assert.InRange(x, -12, -10));
	}

	[Fact]
	public void ACoinThatReachesTheBirdMakesItBigger()
	{
		Game.Launch();
		BirdControl bird = Game.StartRun();
		// Placed 1.2 ahead at the bird's height, the coin meets the bird's box within 0.1 s.
		Coin coin = Game.Ahead(ObjectManager.GetCoin());
		Game.Wait(0.1f);

		Assert.False(coin.gameObject.activeSelf);
		// One coin scales the body to 1 + 2/7 ≈ 1.286, and the transform after the model's own is
		// scaled by the inverse, ≈ 0.778, cancelling the growth for that part.
		Assert.Equal(1 + 2f / 7, bird.birdFatBody.localScale.x, 3);
		Assert.Equal(1 / (1 + 2f / 7), bird.birdModel.GetComponentsInChildren<Transform>()[1].localScale.x, 3);
		Assert.Contains("coin", ((CoinEffect)Object.FindObjectOfType(typeof(CoinEffect))).audio.played);
	}

	[Fact]
	public void ANestTakesTheCoinsCarriedOnce()
	{
		GameManager game = Game.Launch();
		BirdControl bird = Game.StartRun();
		Game.Ahead(ObjectManager.GetCoin());
		Game.Wait(0.05f);
		Game.Ahead(ObjectManager.GetCoin());
		Game.Wait(0.05f);
		Nest nest = Game.Ahead(ObjectManager.GetNest());
		nest.SetNestActive(true);
		// Single frames until the payout, so the next assertions see the exact frame the score
		// changed.
		while (ScoreManager.GetScore() == 0) {
			Host.Frame();
		}

		Assert.Equal(2, ScoreManager.GetScore());
		Assert.Equal("1", game.scoreText.text);
		// At payout the label lags the stored score of 2; 0.2 s later the shown text has caught
		// up.
		Assert.Equal("0", game.scoreText.shownText);
		Assert.True(nest.anim.isPlaying && nest.anim.gameObject == nest.gameObject);
		// Paying in returns the body to scale 1, and one CoinPoop appears for each coin carried.
		Assert.Equal(1, bird.birdFatBody.localScale.x);
		Game.Wait(0.2f);
		Assert.Equal("2", game.scoreText.shownText);
		Assert.Equal(2, Active<CoinPoop>());

		Game.Tap();
		Game.Ahead(ObjectManager.GetCoin());
		Game.Wait(0.05f);
		// The same nest, moved ahead again after a new coin, leaves the score at 2 and the coin on
		// the bird: a nest pays only once.
		Game.Ahead(nest);
		Game.Wait(0.05f);
		Assert.Equal(2, ScoreManager.GetScore());
		Assert.True(bird.birdFatBody.localScale.x > 1);
	}

	[Fact]
	public void APopShowsTheSummaryKeepsTheBestAndPacesTheFullScreenAds()
	{
		GameManager game = Game.Launch();
		BirdControl bird = Game.StartRun();
		Game.ScoreCoins(1);
		int adsShown = MoPubAndroid.interstitialsShown;
		Mine mine = Game.Ahead(ObjectManager.GetMine());
		// StartMine arms the mine, and contact then hides the bird's body, spawns an explosion and
		// shakes the camera off y = 0.
		mine.StartMine();
		Game.Wait(0.1f);

		Assert.False(bird.birdTransform.gameObject.activeSelf);
		Assert.False(mine.gameObject.activeSelf);
		Assert.NotNull(Object.FindObjectOfType(typeof(BirdExplosion)));
		Assert.NotEqual(0, Camera.main.transform.position.y);
		Game.Wait(1.6f);
		Assert.True(game.summaryCanvas.activeSelf);
		Assert.Equal("Score: 1", game.summaryScoreText.shownText);
		Assert.Equal("Best: 1", game.summaryBestText.shownText);
		Assert.Equal("GamePlayed:1", GA.events.Last());
		Assert.Equal("stopped", Kamcord.state);
		Assert.NotNull(MoPubAndroid.loadedInterstitial);

		// Two more runs end on the ground: the best stays, and the third summary shows the ad.
		for (int run = 2; run <= 3; run++) {
			Game.Press(game.InGameRestartButton);
			Game.Tap();
			// With no further taps the bird falls to the ground within 3 s, ending the run on a
			// score of 0.
			Game.Wait(3);
			Assert.Equal("Score: 0", game.summaryScoreText.shownText);
			Assert.Equal("Best: 1", game.summaryBestText.shownText);
		}
		// Three summaries in a row bring exactly one full-screen ad.
		Assert.Equal(adsShown + 1, MoPubAndroid.interstitialsShown);
	}

	[Fact]
	public void PauseHoldsTheWorldUntilHalfASecondAfterResume()
	{
		GameManager game = Game.Launch();
		BirdControl bird = Game.StartRun();
		Coin coin = ObjectManager.GetCoin();
		// At x = 8 the coin is far enough ahead that it cannot reach the bird during the pause
		// checks.
		coin.transform.position = new Vector3(8, 0, 0);
		Game.Press(game.InGamePauseButton);
		Vector3 birdAt = bird.transform.position, coinAt = coin.transform.position;

		Assert.True(game.inGamePausedCanvas.activeSelf && !game.inGameCanvas.activeSelf);
		Assert.Equal("paused", Kamcord.state);
		Game.Wait(1);
		Game.Press(game.InGameResumeButton);
		// 0.4 s after resume nothing has moved, yet by 0.6 s the coin has scrolled: play restarts
		// half a second after resume.
		Game.Wait(0.4f);
		Assert.Equal(birdAt, bird.transform.position);
		Assert.Equal(coinAt, coin.transform.position);
		Game.Wait(0.2f);
		Assert.True(coin.transform.position.x < coinAt.x);

		Game.Press(game.InGamePauseButton);
		Game.Press(game.InGameResumeButton);
		// A pause pressed again inside that half second cancels the pending resume, so the game is
		// still paused 0.6 s later.
		Game.Press(game.InGamePauseButton);
		Game.Wait(0.6f);
		Assert.True(GameManager.gamePaused);

		ObjectManager.GetMine();
		ObjectManager.GetNest();
		Game.Press(game.InGamePauseButton);
		// Leaving for the menu returns the bird to its anchor and switches off every coin, mine
		// and nest taken from the pools.
		Game.Press(game.InGameMainMenuButton);
		Assert.True(game.mainMenuCanvas.activeSelf);
		Assert.Equal(game.birdMenuPosition.position, bird.transform.position);
		Assert.Equal(0, Active<Coin>() + Active<Mine>() + Active<Nest>());

		Game.StartRun();
		ObjectManager.GetCoin();
		ObjectManager.GetPoop();
		// Restart also clears coins and poops and shows the tap-to-start canvas again.
		Game.Press(game.InGameRestartButton);
		Assert.True(game.tapToStartCanvas.activeSelf);
		Assert.Equal(0, Active<Coin>() + Active<CoinPoop>());
	}

	[Theory]
	[InlineData(false)]
	[InlineData(true)]
	public void AdsGoOnlyOncePaidForAndStayGoneAtTheNextLaunch(bool restore)
	{
		GameManager game = Game.Launch();
		// Before the product is owned, neither buying nor restoring changes the canvas, banner or
		// ad state.
		Game.Press(game.ShowRemoveAdsMenuButton);
		Game.Press(game.RemoveAdsButton);
		Game.Press(game.RestorePurchaseButton);

		Assert.True(game.removeAdCanvas.activeSelf);
		Assert.True(MoPubAndroid.bannerShown);
		Assert.True(NoAdsButton.instance);
		Assert.True(IAPManager.ShowAds());

		// MarkOwned makes the store report the product as owned, so the next buy or restore press
		// succeeds.
		IAP.MarkOwned("fattybird.removeads");
		Game.Press(restore ? game.RestorePurchaseButton : game.RemoveAdsButton);

		Assert.False(IAPManager.ShowAds());
		Assert.False(MoPubAndroid.bannerShown);
		Assert.True(game.mainMenuCanvas.activeSelf && !game.removeAdCanvas.activeSelf);
		Assert.Null(Object.FindObjectOfType(typeof(NoAdsButton)));
		int adsShown = MoPubAndroid.interstitialsShown;
		for (int run = 1; run <= 3; run++) {
			Game.StartRun();
			Game.Wait(3);
			Assert.True(game.summaryCanvas.activeSelf);
		}
		Assert.Equal(adsShown, MoPubAndroid.interstitialsShown);

		// Launch(false) keeps prefs and store ownership while resetting statics, so the removal
		// must be read back from them.
		Game.Launch(false);
		Assert.False(MoPubAndroid.bannerShown);
		Assert.Null(Object.FindObjectOfType(typeof(NoAdsButton)));
	}

	[Fact]
	public void AFinishedRunReachesTheLeaderboardThatTheHighScoreButtonShows()
	{
		GameManager game = Game.Launch();
		Game.StartRun();
		Game.ScoreCoins(2);
		// The finished run reports 2 to the best_score board, and the high-score button prints
		// each board's best.
		Game.Wait(3);

		Assert.Equal(2, Social.boards["best_score"]);
		Assert.Contains("best_score: best 2", Game.Printed(game.ShowHighScoreButton));
	}

	[Fact]
	public void ShareTheScoreRateAndShareTheVideo()
	{
		GameManager game = Game.Launch();
		Game.StartRun();
		Game.ScoreCoins(2);
		Game.Wait(3);

		Game.Press(game.ShareButton);
		Assert.StartsWith("http://twitter.com/intent/tweet?text=Addicted%21%20I%20just%20scored%202%20in%20", Application.openedURL);
		Game.Press(game.RateGameButton);
		Assert.Equal("http://itunes.apple.com/app/idYOUR_APP_ID", Application.openedURL);
		Assert.NotNull(Object.FindObjectOfType(typeof(ShareVideoEnabled)));
		Assert.Contains("showing " + Kamcord.lastRecording, Game.Printed(game.ShareVideo));

		game = Game.Launch();
		// With TordaDor.record off before the run, the summary offers no ShareVideoEnabled object.
		TordaDor.record = false;
		Game.StartRun();
		Game.Wait(3);
		Assert.True(game.summaryCanvas.activeSelf);
		Assert.Null(Object.FindObjectOfType(typeof(ShareVideoEnabled)));
	}

	[Fact]
	public void QuitEndsTheHostsLoop()
	{
		GameManager game = Game.Launch();
		// Quit only sets the host's flag; the host's loop is what stops on it.
		Game.Press(game.QuitGame);

		Assert.True(Host.quitRequested);
	}
}
