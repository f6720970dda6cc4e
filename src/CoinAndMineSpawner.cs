/*
 * Between StartGame and EndGame, a coroutine spawns a coin or a mine at this spawner's position
 * every 0.4 to 1.3 seconds; after the first mine, a mine follows every one or two coins.
 */
using UnityEngine;
using System.Collections;

public class CoinAndMineSpawner : MonoBehaviour
{
	private static float minSpawnTime = 0.4f;
	private static float maxSpawnTime = 1.3f;
	
	bool spawnActive = false;
	
	public void StartGame()
	{
		spawnActive = true;
		
		StartCoroutine(Spawner());
	}
	
	public void EndGame()
	{
		spawnActive = false;
		
		StopAllCoroutines();
	}
		
	public IEnumerator Spawner()
	{
		int mineSpawnRate = Random.Range(1, 4);
		
		int mineSpawnCounter = Random.Range(1, mineSpawnRate);
		
		while (spawnActive) {
			yield return new WaitForSeconds(Random.Range(minSpawnTime, maxSpawnTime));
			
			// Paused or blocked ticks skip the increment below, so they don't count toward the
			// next mine.
			if (GameManager.gamePaused == false && spawnActive && NestSpawner.coinSpawnOk) {
				
				// With rate 3 the counter runs 1 and 2 for coins, then reaches 3 and a mine
				// spawns; the reset to 0 plus the increment restarts it at 1.
				if (mineSpawnCounter >= mineSpawnRate) {
					
					Mine m = ObjectManager.GetMine();
					
					if (m) {
						m.transform.position = transform.position;
						
						m.StartMine();
					}
					
					mineSpawnCounter = 0;
					mineSpawnRate = Random.Range(2, 4);
				}
				else {
					Coin c = ObjectManager.GetCoin();
					
					if (c) {
						c.transform.position = transform.position;
					}
				}
				
				mineSpawnCounter++;
			}
		}
	}
}
