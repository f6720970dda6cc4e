/*
 * Plays its particles and audio, then after the particle system's duration gives its GameObject
 * back to the coin-effect pool.
 */
using UnityEngine;
using System.Collections;

public class CoinEffect : MonoBehaviour {
	
	public ParticleSystem particleSystem;
	
	public void PlayEffect()
	{
		particleSystem.Play();
		
		audio.Play();

		StartCoroutine(WaitForEffect(particleSystem.duration));
	}
	
	IEnumerator WaitForEffect(float duration)
	{
		yield return new WaitForSeconds(duration);
		
		ObjectManager.ReturnCoinEffect(gameObject);
	}

}
