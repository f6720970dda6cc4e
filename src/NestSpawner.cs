using UnityEngine;

/// <summary>
/// Puts a nest at its own position every GameManager.nestSpawnTime seconds of play. For a short spell
/// before and after each nest, coinSpawnOk keeps coins and mines from spawning, so the way to the
/// nest is clear.
/// </summary>
public class NestSpawner : MonoBehaviour
{
	public static bool coinSpawnOk = true;
	
	private static float clearTime = 0.75f;
	
	bool spawnActive = false;
	float spawnTimer;
	
	public void StartGame()
	{
		spawnActive = true;
		spawnTimer = 0f;
	}
	
	public void EndGame()
	{
		spawnActive = false;
		coinSpawnOk = true;
	}
	
	void Update()
	{
		// Only time in play counts, so a pause does not bring the next nest closer.
		if (!spawnActive || GameManager.gamePaused) {
			return;
		}
		
		spawnTimer += Time.deltaTime;
		
		if (spawnTimer >= GameManager.nestSpawnTime) {
			spawnTimer -= GameManager.nestSpawnTime;
			
			Nest n = ObjectManager.GetNest();
			
			if (n) {
				n.transform.position = transform.position;
				// BirdControl scores only active nests.
				n.SetNestActive(true);
			}
		}
		
		// The spell after a nest also keeps the first moments of a run clear.
		coinSpawnOk = spawnTimer > clearTime && spawnTimer < GameManager.nestSpawnTime - clearTime;
	}
}
