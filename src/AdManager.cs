using UnityEngine;
using System.Collections;

public class AdManager : MonoBehaviour
{
	public static string fullScreenMenuTablet = "YOUR_TABLET_INTERSTITIAL_AD_UNIT_ID";	
	public static string fullScreenMenu = "YOUR_PHONE_INTERSTITIAL_AD_UNIT_ID";

    public static string bannerAdPhone = "YOUR_PHONE_BANNER_AD_UNIT_ID";
    public static string bannerAdTablet = "YOUR_TABLET_BANNER_AD_UNIT_ID";

	public GameObject MopubAndroidPrefab;

	private enum LoadState
	{
		LOADING,
		SUCCEEDED,
		FAILED
	}
	private enum DEVICE_TYPE
    {
        UNKNOWN,
        PHONE,
        TABLET,
    }
	
 	private static AdManager instance;
	private LoadState loadState;
	private string loadedAdKey;
	private string requestedAdKey;

    private static DEVICE_TYPE deviceType = DEVICE_TYPE.UNKNOWN;
	
	public static AdManager Instance
	{
		get
		{
			if(!instance)
			{
				instance = FindObjectOfType(typeof(AdManager)) as AdManager;
				if (!instance)
				{
					instance = new GameObject(typeof(AdManager).ToString()).AddComponent<AdManager>();
				} 		
				else
				{
					// A new one has already run init in its Awake.
					instance.init();
				}
			}
    		
            return instance;
		}
	}
	
	void Awake() 
	{
		if (!instance) 
		{
	        instance = this;
            init();
		} 
		else 
		{
			Object.DestroyImmediate(gameObject);
	 	}
    }
	
    void init()
	{
        if(IAPManager.ShowAds())
		{
			Instantiate(MopubAndroidPrefab);
			RegisterListeners();
	        DontDestroyOnLoad (this);
            MoPubAndroid.createBanner(isTablet()?bannerAdTablet:bannerAdPhone,MoPubAdPlacement.MPAdView_OnScreenPositionBottomCenter);
		}
	}
	
    public static void HideAllAds()
    {
        MoPubAndroid.destroyBanner();
    }
	
    public static bool isTablet(){
        if(deviceType==DEVICE_TYPE.UNKNOWN){
            deviceType = DEVICE_TYPE.PHONE;
            float width_in = Screen.width/Screen.dpi;
            float height_in = Screen.height/Screen.dpi;
            float diagonal_in = Mathf.Sqrt(width_in*width_in+height_in*height_in);
            if(diagonal_in > 7.1)
                deviceType = DEVICE_TYPE.TABLET;
        }
        return deviceType==DEVICE_TYPE.TABLET;
    }

	void OnDestroy()
	{
		RemoveListeners();
	}
	
	private void RegisterListeners()
	{
#if UNITY_ANDROID
		MoPubAndroidManager.onInterstitialLoadedEvent += interstitialDidLoadAdEvent;
        MoPubAndroidManager.onInterstitialFailedEvent += interstitialDidFailToLoadAdEvent;
#endif
	}
	private void RemoveListeners()
	{	
#if UNITY_ANDROID
		MoPubAndroidManager.onInterstitialLoadedEvent -= interstitialDidLoadAdEvent;
        MoPubAndroidManager.onInterstitialFailedEvent -= interstitialDidFailToLoadAdEvent;
#endif
	}
	
	public static void ShowStartupFullscreen()
	{
	}
	
	public static void RequestMenuFullScreen()
	{
		if(IAPManager.ShowAds())
            Instance.RequestFullScreenAd(isTablet()?fullScreenMenuTablet:fullScreenMenu);
	}
	
	public static void ShowMenuFullScreen()
	{
        if(IAPManager.ShowAds())
		    Instance.ShowFullScreenAd(isTablet()?fullScreenMenuTablet:fullScreenMenu);
	}

	private void RequestFullScreenAd(string location)
	{
		loadState = LoadState.LOADING;
		requestedAdKey = location;
		requestInterstitialAd(location);
    }

	private void requestInterstitialAd(string location)
	{
        MoPubAndroid.requestInterstitalAd(location);
    }

	private void ShowFullScreenAd(string location)
	{
        MoPubAndroid.showInterstitalAd();
    }
	
	void LoadFullScreenAd(string location)
	{
		RequestFullScreenAd(location);
	}
	
	void LoadAndShowFullScreenAd(string location)
	{
		LoadFullScreenAd(location);
		StartCoroutine(waitForAd(location));
	}
	
	IEnumerator waitForAd(string location)
	{
		while(loadState == LoadState.LOADING)
		{
			yield return 0;
		}
		if(loadState == LoadState.SUCCEEDED && loadedAdKey == requestedAdKey)
		{
			ShowFullScreenAd(location);
		}
	}
	
	public void interstitialDidLoadAdEvent(string message)
	{
        loadState = LoadState.SUCCEEDED;
        loadedAdKey = requestedAdKey;
	}

    public void interstitialDidLoadAdEvent()
    {
        loadState = LoadState.SUCCEEDED;
        loadedAdKey = requestedAdKey;
    }

    public void interstitialDidFailToLoadAdEvent(string error)
    {
        Debug.Log("Failed to load ad with error: " + error);
        loadState = LoadState.FAILED;
    }

    public void interstitialDidFailToLoadAdEvent()
    {
        Debug.Log("Failed to load ad.");
        loadState = LoadState.FAILED;
    }
}
