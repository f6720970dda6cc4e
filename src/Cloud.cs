/*
 * Sets its rigidbody to drift left at 65 percent of ground speed, or stops it.
 */
using UnityEngine;

public class Cloud : MonoBehaviour {

	public float cloudWidth = 31f;
	
	public void UpdatePosition(bool move)
	{ 
		rigidbody2D.velocity = move ? Vector2.right * -GameManager.groundSpeed * 0.65f : Vector2.zero;
	}
}
