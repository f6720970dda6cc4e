/*
 * Returns coins on layer 10 and mines on layer 16 to their pools when they enter this trigger;
 * other layers are ignored.
 */
using UnityEngine;

public class CoinAndMineCollector : MonoBehaviour {

	void OnTriggerEnter2D(Collider2D other) {
		
		if (other.gameObject.layer == 10) {

			Coin c = other.gameObject.GetComponent<Coin>();
			ObjectManager.ReturnCoin(c);
		} 
		else if (other.gameObject.layer == 16) {

			Mine m = other.gameObject.GetComponent<Mine>();
			ObjectManager.ReturnMine(m);
		}
	}
}
