/*
 * Owns one ObjectRecycler per pooled kind and static lists of the active coins, mines, ground,
 * clouds, nests and mountains. Spawners take objects through the Get methods, which activate the
 * next free pooled object and list it; collectors and cleanup hand them back through the Return
 * methods. Each physics step, FixedUpdate tells every listed object to move or stop, depending on
 * the pause flag and movementOn. Poop, explosion and coin-effect objects are pooled but never
 * listed, so they move by their own code.
 */
using UnityEngine;
using System.Collections.Generic;

public class ObjectManager : MonoBehaviour {

	public GameObject coinPrefab;
	public GameObject coinEffectPrefab;
	public GameObject groundPrefab;
	public GameObject cloudPrefab;
	public GameObject nestPrefab;
	public GameObject minePrefab;
	public GameObject poopPrefab;
	public GameObject explosionPrefab;
	public GameObject mountainPrefab;
	
	
	/// <summary>
	/// Pools and lists are static and are only created in Awake, so a Get or Return before this
	/// component wakes meets null fields.
	/// </summary>
	private static ObjectRecycler coinRecycler;
	private static ObjectRecycler coinEffectRecycler;
	private static ObjectRecycler groundRecycler;
	private static ObjectRecycler cloudRecycler;
	private static ObjectRecycler nestRecycler;
	private static ObjectRecycler mineRecycler;
	private static ObjectRecycler poopRecycler;
	private static ObjectRecycler explosionRecycler;
	private static ObjectRecycler mountainRecycler;
	
	private static List<Coin> activeCoins;
	private static List<Ground> activeGround;
	private static List<Cloud> activeClouds;
	private static List<Nest> activeNests;
	private static List<Mine> activeMines;
	private static List<Mountain> activeMountain;

	/// <summary>
	/// When false, FixedUpdate stops every listed object even if the game is not paused; Awake sets
	/// it true.
	/// </summary>
	public static bool movementOn;

	void Awake()
	{
		activeCoins = new List<Coin>();
		activeGround = new List<Ground>();
		activeClouds = new List<Cloud>();
		activeNests = new List<Nest>();
		activeMines = new List<Mine>();
		activeMountain = new List<Mountain>();
		
		coinRecycler = new ObjectRecycler(coinPrefab, 75);
		coinEffectRecycler = new ObjectRecycler(coinEffectPrefab, 15);
		groundRecycler = new ObjectRecycler(groundPrefab, 4);
		cloudRecycler = new ObjectRecycler(cloudPrefab, 5);
		nestRecycler = new ObjectRecycler(nestPrefab, 2);
		mineRecycler = new ObjectRecycler(minePrefab, 75);
		poopRecycler = new ObjectRecycler(poopPrefab, 45);
		explosionRecycler = new ObjectRecycler(explosionPrefab, 2);
		mountainRecycler = new ObjectRecycler(mountainPrefab, 4);
		
		movementOn = true;
	}
	
	public static Coin GetCoin()
	{
		GameObject nextFree = coinRecycler.nextFree;
		
		// An empty pool gives null, as does an object without a Coin component; the spawner checks
		// for null before using the result.
		if (nextFree == null) { return null; }
		
		Coin coin = nextFree.GetComponent<Coin>();
		
		if (coin == null) { return null; }
		
		coin.gameObject.SetActive(true);
		
		// Listing the coin is what makes FixedUpdate move it; nothing checks whether it is already
		// in the list.
		activeCoins.Add(coin);
		
		return coin;
	}
	
	public static void ReturnCoin(Coin c)
	{
		// List.Remove returns false without throwing when the coin is absent, so an unlisted coin
		// leaves the list unchanged before it goes to the recycler.
		activeCoins.Remove(c);
		
		coinRecycler.freeObject(c.gameObject);
	}
	
	public static GameObject GetCoinEffect()
	{
		GameObject nextFree = coinEffectRecycler.nextFree;
		
		if (nextFree == null) { return null; }
		
		// Coin effects are not listed; CoinEffect returns itself once its particles finish.
		nextFree.SetActive(true);
		
		return nextFree;
	}
	
	public static void ReturnCoinEffect(GameObject effect)
	{
		coinEffectRecycler.freeObject(effect);
	}
	
	public static Mine GetMine()
	{
		GameObject nextFree = mineRecycler.nextFree;
		
		if (nextFree == null) { return null; }
		
		Mine mine = nextFree.GetComponent<Mine>();
		
		if (mine == null) { return null; }
		
		mine.gameObject.SetActive(true);
		
		activeMines.Add(mine);
		
		return mine;
	}
	
	public static void ReturnMine(Mine m)
	{
		activeMines.Remove(m);
		
		mineRecycler.freeObject(m.gameObject);
	}
	
	public static Ground GetGround()
	{
		GameObject nextFree = groundRecycler.nextFree;
		
		if (nextFree == null) { return null; }
		
		Ground ground = nextFree.GetComponent<Ground>();
		
		if (ground == null) { return null; }
		
		ground.gameObject.SetActive(true);
		
		activeGround.Add(ground);
		
		return ground;
	}
	
	/// <summary>
	/// Scene-placed starters come from no pool; adding them here lets FixedUpdate move them like
	/// pooled pieces.
	/// </summary>
	public static void AddStarterGround(Ground g)
	{
		activeGround.Add(g);
	}
	
	public static void ReturnGround(Ground g)
	{
		activeGround.Remove(g);
		
		groundRecycler.freeObject(g.gameObject);
		
		g.gameObject.SetActive(false);
	}
	
	public static Mountain GetMountain()
	{
		GameObject nextFree = mountainRecycler.nextFree;
		
		if (nextFree == null) { return null; }
		
		Mountain mountain = nextFree.GetComponent<Mountain>();
		
		if (mountain == null) { return null; }
		
		mountain.gameObject.SetActive(true);
		
		activeMountain.Add(mountain);
		
		return mountain;
	}
	
	public static void AddStarterMountain(Mountain m)
	{
		activeMountain.Add(m);
	}
	
	public static void ReturnMountain(Mountain m)
	{
		activeMountain.Remove(m);
		
		mountainRecycler.freeObject(m.gameObject);
		
		m.gameObject.SetActive(false);
	}
	
	public static Cloud GetCloud()
	{
		GameObject nextFree = cloudRecycler.nextFree;
		
		if (nextFree == null) { return null; }
		
		Cloud cloud = nextFree.GetComponent<Cloud>();
		
		if (cloud == null) { return null; }
		
		cloud.gameObject.SetActive(true);
		
		activeClouds.Add(cloud);
		
		return cloud;
	}
	
	public static void AddStarterCloud(Cloud c)
	{
		activeClouds.Add(c);
	}
	
	public static void ReturnCloud(Cloud c)
	{
		activeClouds.Remove(c);
		
		cloudRecycler.freeObject(c.gameObject);
		
		c.gameObject.SetActive(false);
	}
	
	public static Nest GetNest()
	{
		GameObject nextFree = nestRecycler.nextFree;
		
		if (nextFree == null) { return null; }
		
		Nest nest = nextFree.GetComponent<Nest>();
		
		if (nest == null) { return null; }
		
		nest.gameObject.SetActive(true);
		
		activeNests.Add(nest);
		
		return nest;
	}
	
	public static void ReturnNest(Nest n)
	{
		activeNests.Remove(n);
		
		nestRecycler.freeObject(n.gameObject);
	}

	public static CoinPoop GetPoop()
	{
		GameObject nextFree = poopRecycler.nextFree;
		
		if (nextFree == null) { return null; }
		
		CoinPoop poop = nextFree.GetComponent<CoinPoop>();
		
		if (poop == null) { return null; }
		
		poop.gameObject.SetActive(true);
		
		return poop;
	}

	public static void ReturnPoop(CoinPoop cp)
	{
		// Poop objects are never listed, so returning one only goes through the recycler.
		poopRecycler.freeObject(cp.gameObject);
	}

	public static BirdExplosion GetExposion()
	{
		GameObject nextFree = explosionRecycler.nextFree;
		
		if (nextFree == null) { return null; }
		
		BirdExplosion explosion = nextFree.GetComponent<BirdExplosion>();
		
		if (explosion == null) { return null; }
		
		explosion.gameObject.SetActive(true);
		
		return explosion;
	}

	public static void ReturnExposion(BirdExplosion ex)
	{
		explosionRecycler.freeObject(ex.gameObject);
	}

	void FixedUpdate()
	{
		// Computed once per step and passed to every listed object, so a pause zeroes all their
		// velocities in the same step.
		bool move = GameManager.gamePaused == false && movementOn;
		
		for (int i = 0; i < activeCoins.Count; i++) {
			activeCoins[i].UpdatePosition(move);
		}
		
		// Mines also get their bobbing and spin from this call, so they stop animating while
		// movement is off.
		for (int i = 0; i < activeMines.Count; i++) {
			activeMines[i].UpdatePosition(move);
		}
		
		for (int i = 0; i < activeGround.Count; i++) {
			activeGround[i].UpdatePosition(move);
		}
		
		for (int i = 0; i < activeClouds.Count; i++) {
			activeClouds[i].UpdatePosition(move);
		}
		
		for (int i = 0; i < activeNests.Count; i++) {
			activeNests[i].UpdatePosition(move);
		}
		
		for (int i = 0; i < activeMountain.Count; i++) {
			activeMountain[i].UpdatePosition(move);
		}
	}
}
