/*
 * Bobs a pooled mine up and down around its spawn height while it slides left, and spins and
 * pulses its child transform.
 */
using UnityEngine;

public class Mine : MonoBehaviour {

	bool moving;
	float startY;
	float animOffset;
	
	public Transform mineTransform;
	
	public void StartMine()
	{
		moving = true;

		startY = transform.position.y;
		// A random phase keeps separate mines from bobbing in step.
		animOffset = Random.Range(0f, 10000f);
	}
	
	public void UpdatePosition(bool move)
	{ 
		if (move) {
			float mySin = Mathf.Sin(Time.time + animOffset);
			
			Vector3 pos = rigidbody2D.transform.position;
			// The sine keeps y within 0.4 of startY; AnimateMine then scales the model between
			// 0.95 and 1.05.
			pos.y = startY + mySin * 0.4f;
			rigidbody2D.transform.position = pos;
			
			rigidbody2D.velocity = Vector2.right * -GameManager.groundSpeed;
			
			AnimateMine(mySin);
		}
		else {
			rigidbody2D.velocity = Vector2.zero;
		}
	}
	
	void AnimateMine(float sinValue)
	{
		mineTransform.Rotate(-Vector3.up * Time.deltaTime * 300f);
		
		mineTransform.localScale = Vector3.one * (1f + sinValue * 0.05f);
	}
}
