/*
 * In Awake, destroys this button's GameObject whenever deleteOnGoogle is true.
 */
using UnityEngine;

public class PlatformSpecificButton : MonoBehaviour {

	public bool deleteOnGoogle;
	public bool deleteOnAmazon;
	public bool deleteOniOS;
	
	void Awake() {
		bool delete = false;
		
		if (deleteOnGoogle) { delete = true; }

		if (delete) {
			Destroy(gameObject);
		}
	}
}
