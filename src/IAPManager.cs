using UnityEngine;

public class IAPManager : MonoBehaviour 
{	
	public GameObject showAdButton;
	
	void Awake()
	{
		#if UNITY_IPHONE || UNITY_ANDROID
		IAP.init();
		
		string[] productIdentifiers = new string[]{"fattybird.removeads"};
		string[] nonConsumableIdentifiers = new string[]{"fattybird.removeads"};
		
		IAP.requestProductData( nonConsumableIdentifiers, productIdentifiers, productList =>
		{
		});		

		#endif

	}	
	
	public static void RestoreIAP()
	{
		#if UNITY_IPHONE || UNITY_ANDROID
		IAP.restoreCompletedTransactions( productId =>
		{
			if(productId.Equals("fattybird.removeads"))
			{
				SetNoAds();		
			}				
		});
		#endif
	}
	
	public static void PurchaseRemoveAds()
	{
		#if UNITY_IPHONE || UNITY_ANDROID
		IAP.purchaseNonconsumableProduct("fattybird.removeads", didSucceed =>
		{
			if(didSucceed)
			{
				SetNoAds();		
			}			
		});		
		#endif
	}

	public static bool ShowAds()
	{
		return !ObfuscatedPrefs.GetBool("noAds");
	}

	private static void SetNoAds()
	{
		ObfuscatedPrefs.SetBool("noAds", true);
		AdManager.HideAllAds();
		
		NoAdsButton.RemoveButton();
		PlayerPrefs.Save();
		
		GameManager.instance.AdToMainMenuButton();		
	}
}
