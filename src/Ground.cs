/*
 * Drives its rigidbody left at ground speed while moving, otherwise holds it still.
 */
using UnityEngine;

public class Ground : MonoBehaviour {

	public float groundWidth = 36f;

	public void UpdatePosition(bool move)
	{ 
		rigidbody2D.velocity = move ? Vector2.right * -GameManager.groundSpeed : Vector2.zero;
	}
}
