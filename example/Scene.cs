using UnityEngine;

/// <summary>
/// Builds in code the objects that the game's scene holds, and wires their public fields as the
/// editor would. The art is blank. In world units the screen shows x from -10 to 10 around the
/// camera, which follows the bird at x = 0; the ground's top is at y = -5.
/// </summary>
public static class Scene
{
	public static void Build()
	{
		// The bird comes first: its Awake keeps this spot as the start of every run, and must run
		// before GameManager's, which moves the bird to the menu and pauses it.
		GameObject bird = Body(Make("Bird", 0, 0, null), 0, 1, 1, false);
		Rigidbody2D birdBody = bird.GetComponent<Rigidbody2D>();
		birdBody.isKinematic = false;
		birdBody.gravityScale = 3;
		birdBody.mass = 1.5f;
		BirdControl birdControl = bird.AddComponent<BirdControl>();
		bird.AddComponent<AudioSource>();
		birdControl.flapAnim = bird.AddComponent<Animation>();
		birdControl.birdTransform = Make("BirdLook", 0, 0, bird.transform).transform;
		birdControl.birdFatBody = Make("FatBody", 0, 0, birdControl.birdTransform).transform;
		birdControl.birdModel = Make("Model", 0, 0, birdControl.birdTransform).transform;
		Make("Eye", 0.3f, 0.2f, birdControl.birdModel);
		Make("Beak", 0.5f, 0, birdControl.birdModel);
		birdControl.audioFlap = new AudioClip("flap");
		birdControl.audioPop = new AudioClip("pop");
		birdControl.audioScore = new AudioClip("score");

		GameObject camera = Make("Main Camera", 0, 0, null);
		camera.AddComponent<Camera>();
		camera.AddComponent<CameraFollow>().followObject = bird.transform;
		camera.AddComponent<CameraShake>();

		GameObject manager = Make("GameManager", 0, 0, null);
		GameManager game = manager.AddComponent<GameManager>();
		manager.AddComponent<AudioSource>();
		game.mainMenuCanvas = Make("MainMenu", 0, 0, null);
		game.inGameCanvas = Make("InGame", 0, 0, null);
		game.inGamePausedCanvas = Make("Paused", 0, 0, null);
		game.summaryCanvas = Make("Summary", 0, 0, null);
		game.tapToStartCanvas = Make("TapToStart", 0, 0, null);
		game.removeAdCanvas = Make("RemoveAds", 0, 0, null);
		game.titleImage = Make("Title", 0, 0, null);
		game.birdMenuPosition = Make("BirdMenuPosition", 0, 2, null).transform;
		game.birdGamePosition = Make("BirdGamePosition", 0, 0, null).transform;
		game.scoreText = Make("ScoreText", 0, 0, game.inGameCanvas.transform).AddComponent<tk2dTextMesh>();
		game.summaryScoreText = Make("ScoreText", 0, 0, game.summaryCanvas.transform).AddComponent<tk2dTextMesh>();
		game.summaryBestText = Make("BestText", 0, 0, game.summaryCanvas.transform).AddComponent<tk2dTextMesh>();
		game.buttonPressSound = new AudioClip("button");
		game.audioHighscore = new AudioClip("highscore");
		game.bird = birdControl;
		GameObject noAdsButton = Make("NoAdsButton", 0, 0, game.mainMenuCanvas.transform);
		noAdsButton.AddComponent<NoAdsButton>();
		GameObject highScoreButton = Make("HighScoreButton", 0, 0, game.mainMenuCanvas.transform);
		Make("ShareVideoButton", 0, 0, game.summaryCanvas.transform).AddComponent<ShareVideoEnabled>();

		ObjectManager pools = Make("ObjectManager", 0, 0, null).AddComponent<ObjectManager>();
		pools.coinPrefab = Template<Coin>("Coin", 10, 1, 1, true);
		pools.coinEffectPrefab = Template<CoinEffect>("CoinEffect", 0, 0, 0, false);
		pools.coinEffectPrefab.GetComponent<CoinEffect>().particleSystem = pools.coinEffectPrefab.AddComponent<ParticleSystem>();
		pools.coinEffectPrefab.GetComponent<ParticleSystem>().duration = 0.5f;
		pools.coinEffectPrefab.AddComponent<AudioSource>().clip = new AudioClip("coin");
		pools.groundPrefab = Template<Ground>("Ground", 11, 36, 2, false);
		pools.cloudPrefab = Template<Cloud>("Cloud", 12, 31, 2, true);
		pools.nestPrefab = Template<Nest>("Nest", 13, 2, 1, true);
		pools.nestPrefab.GetComponent<Nest>().anim = pools.nestPrefab.AddComponent<Animation>();
		pools.minePrefab = Template<Mine>("Mine", 16, 1, 1, true);
		pools.minePrefab.GetComponent<Mine>().mineTransform = Make("MineLook", 0, 0, pools.minePrefab.transform).transform;
		pools.poopPrefab = Template<CoinPoop>("CoinPoop", 0, 0, 0, false);
		pools.explosionPrefab = Template<BirdExplosion>("Explosion", 0, 0, 0, false);
		pools.explosionPrefab.GetComponent<BirdExplosion>().particleSystem = pools.explosionPrefab.AddComponent<ParticleSystem>();
		pools.mountainPrefab = Template<Mountain>("Mountain", 20, 36, 4, true);

		Make("GroundSpawner", 0, 0, null).AddComponent<GroundSpawner>().starterGround = Starter<Ground>(pools.groundPrefab, -6);
		Make("CloudSpawner", 0, 0, null).AddComponent<CloudSpawner>().starterCloud = Starter<Cloud>(pools.cloudPrefab, 5);
		Make("MountainSpawner", 0, 0, null).AddComponent<MountainSpawner>().starterMountain = Starter<Mountain>(pools.mountainPrefab, -3);
		// Far enough left that a 36-wide piece has left the screen when it meets its collector.
		Collector<GroundCollector>(-50);
		Collector<CloudCollector>(-50);
		Collector<MountainCollector>(-50);
		Collector<CoinAndMineCollector>(-12);
		Collector<NestCollector>(-12);

		// Coins and mines come at the bird's flying height, nests low, just above the ground.
		GameObject spawners = Make("Spawners", 12, 0, null);
		game.spawners = spawners.AddComponent<SpawnerManager>();
		Make("CoinAndMineSpawner", 12, 0, spawners.transform).AddComponent<CoinAndMineSpawner>();
		Make("NestSpawner", 12, -4.3f, spawners.transform).AddComponent<NestSpawner>();

		AdManager ads = Make("AdManager", 0, 0, null).AddComponent<AdManager>();
		ads.MopubAndroidPrefab = Make("MoPubAndroid", 0, 0, null);
		ads.MopubAndroidPrefab.SetActive(false);
		Make("IAPManager", 0, 0, null).AddComponent<IAPManager>().showAdButton = noAdsButton;
		Make("SocialManager", 0, 0, null).AddComponent<SocialManager>().scoreButton = highScoreButton;
	}

	static GameObject Make(string name, float x, float y, Transform parent)
	{
		GameObject go = new GameObject(name);
		go.transform.parent = parent;
		go.transform.position = new Vector3(x, y, 0);
		return go;
	}

	/// <summary>
	/// A body that the scripts move by its velocity, with a box when width is not 0.
	/// </summary>
	static GameObject Body(GameObject go, int layer, float width, float height, bool trigger)
	{
		go.layer = layer;
		Rigidbody2D body = go.AddComponent<Rigidbody2D>();
		body.isKinematic = true;
		body.gravityScale = 0;
		if (width > 0) {
			BoxCollider2D box = go.AddComponent<BoxCollider2D>();
			box.size = new Vector2(width, height);
			box.isTrigger = trigger;
		}
		return go;
	}

	// A prefab: an inactive object that the pools copy.
	static GameObject Template<T>(string name, int layer, float width, float height, bool trigger) where T : MonoBehaviour, new()
	{
		GameObject go = Body(Make(name, 0, 0, null), layer, width, height, trigger);
		go.AddComponent<T>();
		go.SetActive(false);
		return go;
	}

	static T Starter<T>(GameObject prefab, float y) where T : MonoBehaviour
	{
		GameObject go = (GameObject)Object.Instantiate(prefab);
		go.transform.position = new Vector3(0, y, 0);
		go.SetActive(true);
		return go.GetComponent<T>();
	}

	static void Collector<T>(float x) where T : MonoBehaviour, new()
	{
		GameObject go = Make(typeof(T).Name, x, 0, null);
		go.AddComponent<BoxCollider2D>().size = new Vector2(1, 40);
		go.GetComponent<BoxCollider2D>().isTrigger = true;
		go.AddComponent<T>();
	}
}
