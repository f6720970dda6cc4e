/*
 * When a layer-11 collider enters this trigger, its ground piece goes back to the pool and a
 * replacement is chained on.
 */
using UnityEngine;

public class GroundCollector : MonoBehaviour {

	void OnTriggerEnter2D(Collider2D other) {
		
		if (other.gameObject.layer == 11) {
			Ground g = other.gameObject.GetComponent<Ground>();
			ObjectManager.ReturnGround(g);
			
			GroundSpawner.SpawnGround();
		} 
	}
}
