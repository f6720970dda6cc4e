/*
 * Eases an egg toward its nest each frame, or slides it left at ground speed when the nest is
 * missing or inactive.
 */
using UnityEngine;

public class Egg : MonoBehaviour {

	private Nest targetNest;

	private float time;

	public void DropEgg(Vector3 from, Nest nest)
	{
		transform.position = from;

		targetNest = nest;

		time = 0f;
	}

	void Update()
	{
		if (targetNest != null && targetNest.gameObject.activeInHierarchy) {
			// Lerping from the current position closes fraction time of the remaining gap; from
			// time 1 on, the egg sits on the nest.
			Vector3 position = Vector3.Lerp(transform.position, targetNest.transform.position, time);

			transform.position = position;

			time += Time.deltaTime;
		}
		else {
			rigidbody2D.transform.position = rigidbody2D.transform.position + (Vector3.right * -GameManager.groundSpeed * Time.deltaTime);
		}
	}
}
