/*
 * Registers a fixed set of Google Play product ids with the Android purchase manager singleton and
 * turns billing callbacks into saved game state. init adds the products, subscribes the purchase,
 * consume and setup handlers, then loads the store. When setup succeeds, product details are
 * requested. When that succeeds, owned items are processed and isInited becomes true. Gold packs
 * are bought and then consumed, and gold is credited only in the consume callback. The ad-removal
 * product is never consumed and only sets the "ReklamKapat" preference. All state is static and
 * shared by every instance.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameBillingManagerExample : MonoBehaviour {

    public const string GOLD1 = "gold1";
    public const string GOLD2 = "gold2";
    public const string GOLD3 = "gold3";
    public const string GOLD4 = "gold4";
    public const string REMOVEADS = "removeads";
    /// <summary>
    /// Set only after loadStore is called, so a repeated init returns early and handlers are never
    /// subscribed twice.
    /// </summary>
    static bool ListnersAdded = false;

    /// <summary>
    /// Becomes true only after product details load successfully, and nothing here resets it.
    /// </summary>
    static bool _isInited = false;

#region Actions
	/// <summary>
	/// Products are added before loadStore so the store knows which ids to query, and handlers are
	/// attached before loading so no setup event is missed.
	/// </summary>
	public static void init() {
		if(ListnersAdded) {
			return;
		}
        SA_Singleton<AndroidInAppPurchaseManager>.instance.addProduct(GOLD1);
        SA_Singleton<AndroidInAppPurchaseManager>.instance.addProduct(GOLD2);
        SA_Singleton<AndroidInAppPurchaseManager>.instance.addProduct(GOLD3);
        SA_Singleton<AndroidInAppPurchaseManager>.instance.addProduct(GOLD4);
        SA_Singleton<AndroidInAppPurchaseManager>.instance.addProduct(REMOVEADS);
        AndroidInAppPurchaseManager.ActionProductPurchased += OnProductPurchased;
        AndroidInAppPurchaseManager.ActionProductConsumed += OnProductConsumed;
        AndroidInAppPurchaseManager.ActionBillingSetupFinished += OnBillingConnected;
        SA_Singleton<AndroidInAppPurchaseManager>.instance.loadStore();
		ListnersAdded = true;
    }

    public static void purchase(string SKU) {
        SA_Singleton<AndroidInAppPurchaseManager>.instance.purchase(SKU);
    }

    public static void consume(string SKU) {
        SA_Singleton<AndroidInAppPurchaseManager>.instance.consume(SKU);
    }
#endregion


#region Events

    public static bool isInited {
        get {
            return _isInited;
        }
    }

    /// <summary>
    /// On a successful purchase, gold packs are consumed at once and credited later in
    /// OnProcessingConsumeProduct. Unknown SKUs fall through and are ignored.
    /// </summary>
    static void OnProcessingPurchasedProduct(GooglePurchaseTemplate purchase) {
        switch (purchase.SKU) {
            case GameBillingManagerExample.GOLD1:
                consume(GameBillingManagerExample.GOLD1);
                break;
            case GameBillingManagerExample.GOLD2:
                consume(GameBillingManagerExample.GOLD2);
                break;
            case GameBillingManagerExample.GOLD3:
                consume(GameBillingManagerExample.GOLD3);
                break;
            case GameBillingManagerExample.GOLD4:
                consume(GameBillingManagerExample.GOLD4);
                break;
            case GameBillingManagerExample.REMOVEADS:

                PlayerPrefs.SetFloat("ReklamKapat", 1.0f);

                break;
        }
    }


    static void OnProcessingConsumeProduct(GooglePurchaseTemplate purchase) {
        // A missing key reads as 0, so the first credit starts from zero. For example, a stored
        // 1000 plus a GOLD2 consume gives 16000.
        float newGold = PlayerPrefs.GetFloat("Golds");
        switch (purchase.SKU){
            case GameBillingManagerExample.GOLD1:
                newGold = newGold + 2500.0f;
                PlayerPrefs.SetFloat("Golds", newGold);

                break;
            case GameBillingManagerExample.GOLD2:
                newGold = newGold + 15000.0f;
                PlayerPrefs.SetFloat("Golds", newGold);

                break;
            case GameBillingManagerExample.GOLD3:
                newGold = newGold + 40000.0f;
                PlayerPrefs.SetFloat("Golds", newGold);

                break;
            case GameBillingManagerExample.GOLD4:
                newGold = newGold + 500000.0f;
                PlayerPrefs.SetFloat("Golds", newGold);

                break;
        }   
	}

	static void OnProductPurchased(BillingResult result) {
		if(result.isSuccess) {
            OnProcessingPurchasedProduct(result.purchase);
		} else {
			// A failed purchase only shows the response code and message, and nothing is saved.
			AndroidMessage.Create("Product Purchase Failed",  result.response.ToString() + " " + result.message);
		}
		Debug.Log("Purchased Responce: " + result.response.ToString() + " " + result.message);
	}
	


	static void OnProductConsumed(BillingResult result) {
		if(result.isSuccess) {
            OnProcessingConsumeProduct(result.purchase);
		} else {
			// A failed consume credits no gold, and the item stays owned for UpdateStoreData to
			// retry at the next successful store load.
			AndroidMessage.Create("Product Cousume Failed",  result.response.ToString() + " " + result.message);
		}
		Debug.Log("Cousume Responce: " + result.response.ToString()+ " " + result.message);
	}
	
	static void OnBillingConnected(BillingResult result) {
		// Unsubscribing first makes this a one-shot handler for the setup event.
		AndroidInAppPurchaseManager.ActionBillingSetupFinished -= OnBillingConnected;
		
		if(result.isSuccess) {
			// Subscribing before the request means the completion event cannot fire unheard.
			AndroidInAppPurchaseManager.ActionRetrieveProducsFinished += OnRetrieveProductsFinised;
			SA_Singleton<AndroidInAppPurchaseManager>.instance.retrieveProducDetails();
		}
			
		// This dialog appears on both success and failure.
		AndroidMessage.Create("Connection Responce", result.response.ToString() + " " + result.message);
		Debug.Log("Connection Responce: " + result.response.ToString() + " " + result.message);
	}
	
	static void OnRetrieveProductsFinised(BillingResult result) {
		
		// This handler is also one-shot, like the setup handler.
		AndroidInAppPurchaseManager.ActionRetrieveProducsFinished -= OnRetrieveProductsFinised;
		
		
		if(result.isSuccess) {
            UpdateStoreData();
            _isInited = true;

		} else {
			AndroidMessage.Create("Connection Responce", result.response.ToString()+ " " + result.message);
		}
	}

    static void UpdateStoreData() {

        // Runs only after a successful details load, when the inventory is filled.
        foreach (GoogleProductTemplate p in SA_Singleton<AndroidInAppPurchaseManager>.instance.inventory.products) {
            Debug.Log("Loaded product: " + p.title);
        }

        //example of consume product, based on product type
        if (SA_Singleton<AndroidInAppPurchaseManager>.instance.inventory.IsProductPurchased(GOLD1)) {
            // Gold packs still owned at load time are consumed here, so a consume that did not
            // finish earlier is credited through OnProductConsumed.
            consume(GOLD1);
        }

        if (SA_Singleton<AndroidInAppPurchaseManager>.instance.inventory.IsProductPurchased(GOLD2)) {
            consume(GOLD2);
        }

        if (SA_Singleton<AndroidInAppPurchaseManager>.instance.inventory.IsProductPurchased(GOLD3)) {
            consume(GOLD3);
        }

        if (SA_Singleton<AndroidInAppPurchaseManager>.instance.inventory.IsProductPurchased(GOLD4)) {
            consume(GOLD4);
        }




        if (SA_Singleton<AndroidInAppPurchaseManager>.instance.inventory.IsProductPurchased(REMOVEADS)) {


           
            // The ad-removal flag is reapplied from inventory at each successful store load.
            PlayerPrefs.SetFloat("ReklamKapat", 1.0f);
            
        }
    }
    #endregion


}
