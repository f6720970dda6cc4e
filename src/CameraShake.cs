/*
 * Shakes the camera through static calls. Shake records the world position and arms a timer and an
 * amplitude. LateUpdate then adds a random offset inside a circle of that radius each frame until
 * the timer runs out. The offsets add up, so RestorePosition or Stop must put the camera back
 * afterward.
 */
using UnityEngine;

public class CameraShake : MonoBehaviour 
{	
	public const float defaultShakeTime = 0.25f;
	public const float defaultShakeAmount = 0.2f;
	
	private Transform cameraTransform;	
	
	static CameraShake instance = null; 
	static float timer;
	static float shakeAmount;
	
	static Vector3 startPosition;

	void Awake() 
	{
		if(instance == null)
		{
			instance = this;
		}
	
		timer = -1;
		cameraTransform = transform;
	}
	
	void LateUpdate() 
	{		
		if(timer <= 0)
		{
			return;
		}
		
		// A zero frame delta, as at time scale 0, ends the shake at once.
		if(Time.deltaTime == 0)
		{			
			timer = -1;
			return;
		}
		
		timer -= Time.deltaTime;
		
		Vector3 pos = Random.insideUnitCircle*shakeAmount;
		
		cameraTransform.localPosition += pos;		
	}
	
	public static void Shake(float t = defaultShakeTime, float amount = defaultShakeAmount)
	{
		if(instance == null)
		{
			return;
		}
		
		startPosition = instance.gameObject.transform.position;
		timer = t;
		shakeAmount = amount;
	}
	
	public static void RestorePosition()
	{
		instance.gameObject.transform.position = startPosition;
	}
	
	public static void Stop()
	{
		if(instance == null)
		{
			return;
		}
		timer = -1;
		RestorePosition();
	}
}
