/*
 * Keeps a chain of clouds by placing each new pooled cloud one cloudWidth to the right of the last
 * one placed.
 */
using UnityEngine;

public class CloudSpawner : MonoBehaviour {

	public Cloud starterCloud;

	public static Cloud lastSpawnedCloud;
	
	void Start()
	{
		lastSpawnedCloud = starterCloud;
		
		ObjectManager.AddStarterCloud(starterCloud);
		
		SpawnCloud();
		SpawnCloud();
	}
	
	public static void SpawnCloud()
	{
		// The position is read before lastSpawnedCloud is replaced; a last cloud at x 0 with width
		// 31 puts the next at x 31.
		Vector3 cloudPos = lastSpawnedCloud.transform.position;
		
		cloudPos.x += lastSpawnedCloud.cloudWidth;
		
		lastSpawnedCloud = ObjectManager.GetCloud();
		
		if (lastSpawnedCloud != null) {
			lastSpawnedCloud.transform.position = cloudPos;
		}
	}
}
