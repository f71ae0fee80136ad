/*
 * Connects to Google Play billing through the Prime31 plugin and records ownership of the "no_ads"
 * product in PlayerPrefs. Start initialises billing and subscribes the handlers. Once billing is
 * reported supported, existing purchases are queried so that an earlier purchase is restored, and
 * a new successful purchase sets the same flag. is_clicked is a static flag that Start and both
 * purchase outcomes reset to false.
 */
using UnityEngine;
using System.Collections.Generic;

public class Purchase : MonoBehaviour {

	[HideInInspector]
	public static bool is_clicked;

	void Start(){
		string publicKey = "YOUR_GOOGLE_PLAY_LICENSE_KEY";

		Prime31.GoogleIAB.init( publicKey );
		
		// Listen to the billing events
		Prime31.GoogleIABManager.billingSupportedEvent += billingSupportedEvent;
		Prime31.GoogleIABManager.queryInventorySucceededEvent += queryInventorySucceededEvent;
		Prime31.GoogleIABManager.purchaseSucceededEvent += purchaseSucceededEvent;
		Prime31.GoogleIABManager.purchaseFailedEvent += purchaseFailedEvent;
		is_clicked = false;
		// Keeps this object and its event subscriptions alive across scene loads.
		DontDestroyOnLoad (gameObject);
	}
	
	
	void billingSupportedEvent()
	{
		Debug.Log( "billingSupportedEvent" );

		// query inventory to restore items purchased in the past
		string[] skus = new string[] { "no_ads" };
		Prime31.GoogleIAB.queryInventory( skus );
	}
	
	
	void queryInventorySucceededEvent( List<Prime31.GooglePurchase> purchases, List<Prime31.GoogleSkuInfo> skus )
	{
		Debug.Log( string.Format( "queryInventorySucceededEvent. total purchases: {0}, total skus: {1}", purchases.Count, skus.Count ) );
		
		foreach( var purchase in purchases ){
			// Only "no_ads" sets the flag; any other owned product is ignored.
			if( purchase.productId == "no_ads" ){
				//remove ads
				PlayerPrefs.SetInt( "no_ads", 1 );
			}
		}
	}
	

	void purchaseSucceededEvent( Prime31.GooglePurchase purchase )
	{
		Debug.Log( "purchaseSucceededEvent: " + purchase );
		is_clicked = false;
		if( purchase.productId == "no_ads" ){
			//remove ads
			PlayerPrefs.SetInt( "no_ads", 1 );
		}
	}
	
	
	void purchaseFailedEvent( string error, int response )
	{
		Debug.Log( "purchaseFailedEvent: " + error + ", response: " + response );
		is_clicked = false;
	}

}
