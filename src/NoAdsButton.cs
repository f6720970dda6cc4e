/*
 * Removes its button once ads are off, checking on Awake and each enable, and lets IAPManager
 * remove it through the static instance.
 */
using UnityEngine;

public class NoAdsButton : MonoBehaviour 
{
	public static NoAdsButton instance;

	void Awake () 
	{
		if(!IAPManager.ShowAds())
		{
			Destroy(gameObject);
		}
		
		if(instance == null)
		{
			instance = this;
		}
	}
	
	void OnEnable()
	{
		if(!IAPManager.ShowAds())
		{
			Destroy(gameObject);
		}
	}
	
	public static void RemoveButton()
	{
		if(instance != null)
		{
			Destroy(instance.gameObject);
			instance = null;
		}
	}
}
