/*
 * When a layer-12 collider enters this trigger, its cloud goes back to the pool and a replacement
 * is chained on.
 */
using UnityEngine;

public class CloudCollector : MonoBehaviour {
	
	void OnTriggerEnter2D(Collider2D other) {
		
		if (other.gameObject.layer == 12) {
			Cloud c = other.gameObject.GetComponent<Cloud>();
			ObjectManager.ReturnCloud(c);
			
			CloudSpawner.SpawnCloud();
		} 
	}
}
