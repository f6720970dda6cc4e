/*
 * Plays a pooled explosion effect that drifts right at 8 units per second, then hands itself back
 * to ObjectManager once the particle system's duration has passed.
 */
using UnityEngine;
using System.Collections;

public class BirdExplosion : MonoBehaviour {

	public ParticleSystem particleSystem;

	public void PlayEffect()
	{
		particleSystem.Play();
		rigidbody2D.velocity = new Vector2(8, 0);

		StartCoroutine(WaitForEffect(particleSystem.duration));
	}

	public float GetDuration()
	{
		return particleSystem.duration;
	}
	
	IEnumerator WaitForEffect(float duration)
	{
		yield return new WaitForSeconds(duration);
		
		ObjectManager.ReturnExposion(this);
	}
}
