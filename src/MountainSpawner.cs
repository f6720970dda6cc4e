using UnityEngine;

public class MountainSpawner : MonoBehaviour {

	public Mountain starterMountain;
	
	public static Mountain lastSpawnedMountain;

	/// <summary>
	/// One starter mountain plus two spawned gives three mountains laid end to end.
	/// </summary>
	void Start()
	{
		lastSpawnedMountain = starterMountain;

		ObjectManager.AddStarterMountain(starterMountain);

		SpawnMountain();
		SpawnMountain();
	}

	public static void SpawnMountain()
	{
		// Read before GetMountain replaces lastSpawnedMountain.
		Vector3 mountainPos = lastSpawnedMountain.transform.position;

		mountainPos.x += lastSpawnedMountain.mountainWidth;

		lastSpawnedMountain = ObjectManager.GetMountain();

		if (lastSpawnedMountain != null) {
			lastSpawnedMountain.transform.position = mountainPos;
		}
	}
}
