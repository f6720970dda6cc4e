/*
 * When a layer-20 collider enters this trigger, its mountain goes back to the pool and
 * MountainSpawner chains another on.
 */
using UnityEngine;

public class MountainCollector : MonoBehaviour {

	void OnTriggerEnter2D(Collider2D other) {

		if (other.gameObject.layer == 20) {
			Mountain m = other.gameObject.GetComponent<Mountain>();
			ObjectManager.ReturnMountain(m);
			
			MountainSpawner.SpawnMountain();
		} 
	}
}
