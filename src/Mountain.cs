/*
 * Sets its rigidbody to drift left at 30 percent of ground speed, or stops it.
 */
using UnityEngine;

public class Mountain : MonoBehaviour {

	public float mountainWidth = 36f;
	
	public void UpdatePosition(bool move)
	{ 
		rigidbody2D.velocity = move ? Vector2.right * -GameManager.groundSpeed * 0.3f : Vector2.zero;
	}
}
