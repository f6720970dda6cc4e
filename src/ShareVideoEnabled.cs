using UnityEngine;

public class ShareVideoEnabled : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
		// Removes the share control when recording is turned off or Kamcord is disabled.
		if (TordaDor.IsEnabled() == false) {
			Destroy(gameObject);
		}
	
	}
}
