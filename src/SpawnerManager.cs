/*
 * Returns every coin, mine, nest and coin-poop object found in the scene to its pool, leaving
 * ground, clouds and mountains in place.
 */
using UnityEngine;

public class SpawnerManager : MonoBehaviour {
	
	public void CleanUp() {
		
		// FindObjectsOfType skips inactive objects, so those are not handed back again.
		Coin[] coins = GameObject.FindObjectsOfType<Coin>();
		
		foreach (Coin c in coins) {
			ObjectManager.ReturnCoin(c);
		}
		
		Mine[] mines = GameObject.FindObjectsOfType<Mine>();
		
		foreach (Mine m in mines) {
			ObjectManager.ReturnMine(m);
		}
		
		Nest[] nests = GameObject.FindObjectsOfType<Nest>();
		
		foreach (Nest n in nests) {
			ObjectManager.ReturnNest(n);
		}

		CoinPoop[] poops = GameObject.FindObjectsOfType<CoinPoop>();

		foreach (CoinPoop p in poops) {
			ObjectManager.ReturnPoop(p);
		}
	}
}
