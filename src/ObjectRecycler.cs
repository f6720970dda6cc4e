using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// A pool of inactive copies of one prefab. A copy is free while it is inactive: callers activate
/// what nextFree hands them, and freeObject deactivates it again.
/// </summary>
public class ObjectRecycler
{
	private List<GameObject> objects;
	
	public ObjectRecycler(GameObject prefab, int count)
	{
		objects = new List<GameObject>(count);
		
		for (int i = 0; i < count; i++) {
			GameObject obj = Object.Instantiate(prefab) as GameObject;
			obj.SetActive(false);
			objects.Add(obj);
		}
	}
	
	/// <summary>
	/// The first free copy, or null when every copy is in use.
	/// </summary>
	public GameObject nextFree
	{
		get
		{
			for (int i = 0; i < objects.Count; i++) {
				if (!objects[i].activeSelf) { return objects[i]; }
			}
			
			return null;
		}
	}
	
	public void freeObject(GameObject obj)
	{
		obj.SetActive(false);
	}
}
