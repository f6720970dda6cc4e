/*
 * Keeps a chain of ground pieces, placing each new pooled piece one groundWidth to the right of
 * the last one placed.
 */
using UnityEngine;

public class GroundSpawner : MonoBehaviour {

	public Ground starterGround;
	
	public static Ground lastSpawnedGround;

	void Start()
	{
		lastSpawnedGround = starterGround;

		ObjectManager.AddStarterGround(starterGround);

		// Two more pieces follow the scene's starter; a starter at x 0 with width 36 puts them at
		// x 36 and x 72.
		SpawnGround();
		SpawnGround();
	}

	public static void SpawnGround()
	{
		Vector3 groundPos = lastSpawnedGround.transform.position;

		groundPos.x += lastSpawnedGround.groundWidth;

		lastSpawnedGround = ObjectManager.GetGround();

		if (lastSpawnedGround != null) {
			lastSpawnedGround.transform.position = groundPos;
		}
	}
}
