/*
 * Sets up Google Play in-app billing when the component starts, subscribes to its purchase and
 * inventory events, and asks for the inventory of two product ids. A successful purchase and an
 * inventory result that lists a product both write the same PlayerPrefs values: NoAdsBuy set to 1,
 * or the unlocked missions and guns keys set to 20 and 5. A failed purchase queries the inventory
 * again, so products the store reports as owned still get their values written by the inventory
 * handler. OnDestroy removes the handlers.
 */
using UnityEngine;
using Prime31;
using System.Collections.Generic;



public class AndroidInApps : MonoBehaviour
{
	public static AndroidInApps obj;
	
	void Start()
	{
		// obj points to the most recently started instance and is not cleared in OnDestroy.
		obj = this;
		string key = "YOUR_GOOGLE_PLAY_KEY_HERE";
		GoogleIAB.init( key );
		// Each subscription has a matching removal in OnDestroy. Keep the two lists in step, or
		// handlers stay attached to the static events.
		GoogleIABManager.purchaseSucceededEvent += purchaseSucceededEvent;
		GoogleIABManager.purchaseFailedEvent += purchaseFailedEvent;
		GoogleIABManager.queryInventorySucceededEvent += queryInventorySucceededEvent;
		GoogleIABManager.queryInventoryFailedEvent += queryInventoryFailedEvent;
		// These ids must match the strings compared in both handlers and the array in
		// purchaseFailedEvent.
		string[] skus = new string[] { "com.sniper3d.noads", "com.sniper3d.unlockallgunsandlevels" }; // every game's IAP is different
		GoogleIAB.queryInventory( skus );
	}
	
	void OnDestroy()
	{
		GoogleIABManager.purchaseSucceededEvent -= purchaseSucceededEvent;
		GoogleIABManager.purchaseFailedEvent -= purchaseFailedEvent;
		GoogleIABManager.queryInventorySucceededEvent -= queryInventorySucceededEvent;
		GoogleIABManager.queryInventoryFailedEvent -= queryInventoryFailedEvent;
	}
	
	
	#region Event Listeners
	
	
	void purchaseSucceededEvent( GooglePurchase purchase )
	{
	
		if (purchase.productId=="com.sniper3d.noads")
		{
			PlayerPrefs.SetInt("NoAdsBuy",1);
		}
		
		if (purchase.productId=="com.sniper3d.unlockallgunsandlevels")
		{	
			// Fixed values are written rather than added to the current counts, so a repeated
			// purchase or restore gives the same result.
			PlayerPrefs.SetInt(GameEnums.TotalUnlockedMissions,20);
			PlayerPrefs.SetInt(GameEnums.unlockdGuns,5);

	
		}
		
		
	
	}
	
	
	void purchaseFailedEvent( string error, int errorCode )
	{
		string[] skus = new string[] { "com.sniper3d.noads", "com.sniper3d.unlockallgunsandlevels" }; // every game's IAP is different
		GoogleIAB.queryInventory( skus );
	
	}

	void queryInventoryFailedEvent( string error )
	{
		
	}
	
	void queryInventorySucceededEvent( List<GooglePurchase> purchases, List<GoogleSkuInfo> skus )
	{
		Debug.Log( string.Format( "queryInventorySucceededEvent. total purchases: {0}, total skus: {1}", purchases.Count, skus.Count ) );
		Prime31.Utils.logObject( purchases );
		Prime31.Utils.logObject( skus );
		
		// Repeats the writes from purchaseSucceededEvent for every owned product. Running it again
		// on each query leaves the same values.
		foreach (GooglePurchase purchase in purchases)
		{				
				
		if(purchase.productId=="com.sniper3d.noads")
		{
			PlayerPrefs.SetInt("NoAdsBuy",1);
		}
		
		if(purchase.productId=="com.sniper3d.unlockallgunsandlevels")
		{
			PlayerPrefs.SetInt(GameEnums.TotalUnlockedMissions,20);
			PlayerPrefs.SetInt(GameEnums.unlockdGuns,5);
						
		}
		
		}
	
	}

	#endregion

}
