/*
 * Locks the camera's x to the followed object's x in LateUpdate, leaving y and z unchanged.
 */
using UnityEngine;

public class CameraFollow : MonoBehaviour 
{
	public Transform followObject;	
	private Transform thisTransform;
	
	void Awake() 
	{
		thisTransform = gameObject.transform;
	}		
	
	void LateUpdate () 
	{
		Vector3 tempPos = thisTransform.position;
		tempPos.x = followObject.position.x;
		thisTransform.position = tempPos;
	}
}
