/*
 * Holds a nest's active flag, plays its animation on request, and moves it left at ground speed
 * while move is true.
 */
using UnityEngine;

public class Nest : MonoBehaviour
{
	public bool nestActive;
	
	public void SetNestActive(bool active)
	{
		nestActive = active;
	}
	
	public Animation anim;
	
	public void PlayAnim()
	{
		anim.Play();
	}

	public void UpdatePosition(bool move)
	{ 
		rigidbody2D.velocity = move ? Vector2.right * -GameManager.groundSpeed : Vector2.zero;
	}
}
