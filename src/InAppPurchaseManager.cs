/*
 * Sets up Google Play in-app billing when the component starts and turns store callbacks into game
 * rewards. Start initializes the billing plugin with a key, subscribes handlers to the plugin's
 * static events, and schedules an inventory query five seconds later. The inventory result stores
 * product info in a static list, caches each price in PlayerPrefs keyed by product id, and asks
 * the store to consume every owned purchase. The purchase and consume success handlers match the
 * product id against allSkus by index and then set a saved flag, add coins to StaticVariables or
 * unlock content. A failed purchase triggers a fresh inventory query.
 */
using UnityEngine;
using UnityEngine.UI;
using Holoville.HOTween;
using System.Text;
using System.Collections.Generic;

public class InAppPurchaseManager : MonoBehaviour
{
	public static string pricesArrayKey = "pricesArrayKey";
    /// <summary>
    /// Order matters because the handlers compare ids by position: index 0 is ad removal, 1 to 5
    /// are coin packs, 6 unlocks levels, 7 unlocks vehicles and 8 enables free mode plus vehicles.
    /// Inserting or reordering entries changes which reward a product grants.
    /// </summary>
    public static string[] allSkus = new string[] {
		"com.freegames.biggestimpossiblerampever.noads",
		"com.freegames.biggestimpossiblerampever.25kcash",
		"com.freegames.biggestimpossiblerampever.50kcash",
		"com.freegames.biggestimpossiblerampever.100kcash",
		"com.freegames.biggestimpossiblerampever.200kcash",
		"com.freegames.biggestimpossiblerampever.500kcash",
		"com.freegames.biggestimpossiblerampever.unlockalllevels",
		"com.freegames.biggestimpossiblerampever.unlockallvehicles",
		"com.freegames.biggestimpossiblerampever.freeroamandallcars"
	};

	/// <summary>
	/// Replaced by each successful inventory query and null before the first one.
	/// </summary>
	public static List<GoogleSkuInfo> storeProducts;
	public static List<string> prices = new List<string>();

	// Use this for initialization
	void Start ()
	{
		string[] strProducts = {"1", "2", "3"};
		// Runs on every Start and overwrites whatever array was stored under pricesArrayKey.
		PlayerPrefsX.SetStringArray(InAppPurchaseManager.pricesArrayKey, strProducts);

		string key = "your public key from the Android developer portal here";

		key = "YOUR_GOOGLE_PLAY_PUBLIC_KEY";
		
		GoogleIAB.init( key );

		// Listen to all events for illustration purposes
		GoogleIABManager.billingSupportedEvent += billingSupportedEvent;
		GoogleIABManager.billingNotSupportedEvent += billingNotSupportedEvent;
		GoogleIABManager.purchaseSucceededEvent += purchaseSucceededEvent;
		GoogleIABManager.purchaseFailedEvent += purchaseFailedEvent;
		GoogleIABManager.queryInventorySucceededEvent += queryInventorySucceededEvent;
		GoogleIABManager.queryInventoryFailedEvent += queryInventoryFailedEvent;
		GoogleIABManager.consumePurchaseSucceededEvent += consumePurchaseSucceededEvent;
		GoogleIABManager.consumePurchaseFailedEvent += consumePurchaseFailedEvent;
		
		// Invoke finds the method by its string name, so renaming initQueryInventory without
		// updating this string silently stops the query.
		Invoke ("initQueryInventory", 5.0f);
	}

	private void initQueryInventory ()
	{
		GoogleIAB.queryInventory( allSkus );
	}

	private void billingSupportedEvent()
	{
		Debug.Log ("Renlatia billingSupportedEvent");
	}


	private void billingNotSupportedEvent( string error )
	{
		Debug.Log ("Renlatia billingNotSupportedEvent: " + error);
	}


	void purchaseSucceededEvent( GooglePurchase purchase )
	{
		Debug.Log("Renlatia purchased Item=" + purchase.productId);
		
		// Ids are compared by string value. For example, the 50kcash id matches allSkus[2] and
		// turns 10000 coins into 60000. An id that is not in allSkus reaches the final branch,
		// which consumes it and grants nothing.
		if(purchase.productId == allSkus[0])	// No ADS
		{
			PlayerPrefs.SetString(gameConfigs.NoAdsDone, "true");
		}
		else if(purchase.productId == allSkus[1])
		{
			StaticVariables.iTotalCoins = StaticVariables.iTotalCoins + 25000;			
		}
		else if(purchase.productId == allSkus[2])
		{
			StaticVariables.iTotalCoins = StaticVariables.iTotalCoins + 50000;
		}
		else if(purchase.productId == allSkus[3])
		{
			StaticVariables.iTotalCoins = StaticVariables.iTotalCoins + 100000;
		}
		else if(purchase.productId == allSkus[4])
		{
			StaticVariables.iTotalCoins = StaticVariables.iTotalCoins + 200000;
		}
		else if(purchase.productId == allSkus[5])
		{
			StaticVariables.iTotalCoins = StaticVariables.iTotalCoins + 500000;
		}
		else if(purchase.productId == allSkus[6])
		{
			StaticVariables.iUnlockLevels = StaticVariables.iTotalLevels;
			StaticVariables.iUnlockLevels = 15;
			// Reloads the scene that is currently loaded after the unlock is applied.
			Application.LoadLevel(Application.loadedLevel);
		}
		else if(purchase.productId == allSkus[7])
		{
			StaticVariables.strUnlockedVehicles = StaticVariables.strUnlockedVehiclesRef;
			Application.LoadLevel(Application.loadedLevel);
		}
		else if(purchase.productId == allSkus[8])
		{
			PlayerPrefs.SetString("freemode", "true");
			StaticVariables.strUnlockedVehicles = StaticVariables.strUnlockedVehiclesRef;
		}
		else
			GoogleIAB.consumeProduct (purchase.productId);
	}

	void purchaseFailedEvent( string error, int response )
	{	
		Debug.Log ("purchaseFailedEvent: " + error + ", response: " + response);
		// The re-query feeds queryInventorySucceededEvent, which consumes any purchase the store
		// still reports as owned.
		GoogleIAB.queryInventory( allSkus );
	}

	/// <summary>
	/// A failed query leaves storeProducts and the cached prices as they were.
	/// </summary>
	private void queryInventoryFailedEvent( string error )
	{
	}

	// Listener that's called when we finish querying the items and subscriptions we own
	void queryInventorySucceededEvent( List<GooglePurchase> purchases, List<GoogleSkuInfo> skus )
	{
		storeProducts = skus;

        foreach (var p in purchases)
        {
            Debug.Log("Renlatia found owned Item Warning..###" + p.productId);
            // When a consume succeeds, consumePurchaseSucceededEvent grants the reward that
            // matches this id.
            GoogleIAB.consumeProduct(p.productId);
        }
        foreach (var item in skus)
        {
            // The product id itself is the PlayerPrefs key, so a price is read back with the same
            // SKU string.
            PlayerPrefs.SetString(item.productId, item.price);
            Debug.Log("-- Found items prices " + PlayerPrefs.GetString(item.productId) + " " + item.productId);
        }
	}

	/// <summary>
	/// Uses the same id-to-reward mapping as purchaseSucceededEvent, so a change to one chain has
	/// to be made in both.
	/// </summary>
	void consumePurchaseSucceededEvent( GooglePurchase purchase )
	{
		Debug.Log("Renlatia purchased Item=" + purchase.productId);
		
		if(purchase.productId == allSkus[0])	// No ADS
		{
			PlayerPrefs.SetString(gameConfigs.NoAdsDone, "true");
		}
		else if(purchase.productId == allSkus[1])
		{
			StaticVariables.iTotalCoins = StaticVariables.iTotalCoins + 25000;			
		}
		else if(purchase.productId == allSkus[2])
		{
			StaticVariables.iTotalCoins = StaticVariables.iTotalCoins + 50000;
		}
		else if(purchase.productId == allSkus[3])
		{
			StaticVariables.iTotalCoins = StaticVariables.iTotalCoins + 100000;
		}
		else if(purchase.productId == allSkus[4])
		{
			StaticVariables.iTotalCoins = StaticVariables.iTotalCoins + 200000;
		}
		else if(purchase.productId == allSkus[5])
		{
			StaticVariables.iTotalCoins = StaticVariables.iTotalCoins + 500000;
		}
		else if(purchase.productId == allSkus[6])
		{
			StaticVariables.iUnlockLevels = StaticVariables.iTotalLevels;
			StaticVariables.iUnlockLevels = 15;
			Application.LoadLevel(Application.loadedLevel);
		}
		else if(purchase.productId == allSkus[7])
		{
			StaticVariables.strUnlockedVehicles = StaticVariables.strUnlockedVehiclesRef;
			Application.LoadLevel(Application.loadedLevel);
		}
		else if(purchase.productId == allSkus[8])
		{
			PlayerPrefs.SetString("freemode", "true");
			StaticVariables.strUnlockedVehicles = StaticVariables.strUnlockedVehiclesRef;
		}
		else
			GoogleIAB.consumeProduct (purchase.productId);
	}

	void consumePurchaseFailedEvent( string error )
	{
		Debug.Log ("consumePurchaseFailedEvent: " + error);
	}
	
}
