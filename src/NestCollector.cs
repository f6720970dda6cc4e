/*
 * Returns a nest on layer 13 to its pool when it enters this trigger.
 */
using UnityEngine;

public class NestCollector : MonoBehaviour {
	
	void OnTriggerEnter2D(Collider2D other) {

		if (other.gameObject.layer == 13) {
			Nest n = other.gameObject.GetComponent<Nest>();
			ObjectManager.ReturnNest(n);
		} 
	}
}
