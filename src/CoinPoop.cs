/*
 * Moves a pooled object from a start point toward a nest each physics step and returns it to the
 * pool once its timer passes one second.
 */
using UnityEngine;

public class CoinPoop : MonoBehaviour {

	private Nest targetNest;
	
	private float time;

	public void PoopCoin(Vector3 from, Nest nest)
	{
		transform.position = from;

		targetNest = nest;

		time = 0f;
	}

	void FixedUpdate()
	{
		if (time > 1f) { //too long anim, something must have gone wrong
			ObjectManager.ReturnPoop(this);
		}
		else if (targetNest != null) {
			Vector3 position = Vector3.Lerp(transform.position, targetNest.transform.position, time);

			rigidbody2D.transform.position = position;

			time += Time.deltaTime;
		}
	}
}
