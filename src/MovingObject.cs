/*
 * Moves its object right at groundSpeed units per second while unpaused and
 * ObjectManager.movementOn is set.
 */
using UnityEngine;

public class MovingObject : MonoBehaviour 
{		
	public void FixedUpdate() 
	{
		if(GameManager.gamePaused)
		{
			return;
		}
		if(ObjectManager.movementOn)
		{
			rigidbody2D.transform.position += Vector3.right * GameManager.groundSpeed * Time.fixedDeltaTime;
		}
	}	
}
