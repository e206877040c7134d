// Stand-ins for the Android ads and billing plug-in: one instance a type, an ad controller with no ad
// network, a store with no network that answers unpaid, and native dialogs that print.
using System;
using System.Collections.Generic;

public class SA_Singleton<T> where T : new()
{
    static T _instance;

    public static T instance
    {
        get
        {
            if (_instance == null)
                _instance = new T();
            return _instance;
        }
    }
}

// No ad network: it keeps its unit id and prints what it is asked to do.
public class AndroidAdMobController
{
    public bool IsInited { get; private set; }
    public string InterstisialUnitId { get; private set; } = "";

    public void Init(string id)
    {
        IsInited = true;
        InterstisialUnitId = id;
        Console.WriteLine("ads: set up, interstitial unit " + id);
    }

    public void SetInterstisialsUnitID(string id)
    {
        InterstisialUnitId = id;
        Console.WriteLine("ads: interstitial unit " + id);
    }

    public void LoadInterstitialAd() =>
        Console.WriteLine(IsInited ? "ads: interstitial asked for, unit " + InterstisialUnitId : "ads: interstitial asked for, but ads are not set up");
}

public class GoogleProductTemplate
{
    public string SKU;
    public string title;
}

public class GooglePurchaseTemplate
{
    public string SKU;
}

public class AndroidInventory
{
    internal readonly List<GoogleProductTemplate> added = new List<GoogleProductTemplate>();
    internal readonly List<GoogleProductTemplate> listed = new List<GoogleProductTemplate>();
    internal readonly HashSet<string> purchased = new HashSet<string>();

    public List<GoogleProductTemplate> products => listed;
    public bool IsProductPurchased(string SKU) => purchased.Contains(SKU);
}

public class BillingResult
{
    public bool isSuccess;
    public int response;
    public string message;
    public GooglePurchaseTemplate purchase;

    public BillingResult(int response, string message, string SKU = null)
    {
        isSuccess = response == 0;
        this.response = response;
        this.message = message;
        purchase = SKU == null ? null : new GooglePurchaseTemplate { SKU = SKU };
    }
}

// No network: set up and product details always succeed; a purchase fails unpaid unless a test's
// own call has set takesPayment.
public class AndroidInAppPurchaseManager
{
    public static event Action<BillingResult> ActionBillingSetupFinished = delegate { };
    public static event Action<BillingResult> ActionRetrieveProducsFinished = delegate { };
    public static event Action<BillingResult> ActionProductPurchased = delegate { };
    public static event Action<BillingResult> ActionProductConsumed = delegate { };

    public bool takesPayment;
    public AndroidInventory inventory { get; } = new AndroidInventory();

    public void addProduct(string SKU) => inventory.added.Add(new GoogleProductTemplate { SKU = SKU, title = SKU });

    public void loadStore() => ActionBillingSetupFinished(new BillingResult(0, "Setup successful."));

    public void retrieveProducDetails()
    {
        inventory.listed.Clear();
        inventory.listed.AddRange(inventory.added);
        ActionRetrieveProducsFinished(new BillingResult(0, "Inventory refresh done."));
    }

    public void purchase(string SKU)
    {
        if (!takesPayment)
        {
            ActionProductPurchased(new BillingResult(3, "Billing unavailable: no payment taken.", SKU));
            return;
        }
        // Here a SKU that is already owned is bought again with success. Google Play answers such
        // a purchase with response 7, item already owned, until the item is consumed.
        inventory.purchased.Add(SKU);
        ActionProductPurchased(new BillingResult(0, "Success.", SKU));
    }

    public void consume(string SKU)
    {
        if (inventory.purchased.Remove(SKU))
            ActionProductConsumed(new BillingResult(0, "Success.", SKU));
        else
            ActionProductConsumed(new BillingResult(8, "Item not owned.", SKU));
    }
}

public static class AndroidMessage
{
    public static void Create(string title, string message) => Console.WriteLine("message: " + title + ": " + message);
}
