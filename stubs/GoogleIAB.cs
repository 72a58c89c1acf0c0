// Stand-in for Google Play billing (GoogleIAB, GoogleIABManager): no billing service, so every
// purchase fails as unpaid. Only a test's own call may set nextPurchasePaid or add SKU details.
using System;
using System.Collections.Generic;
using System.Linq;

public class GooglePurchase
{
    public string productId;
}

public class GoogleSkuInfo
{
    public string productId;
    public string price;
}

// Plain delegate fields, so that a new run can drop the listeners of the last one.
public static class GoogleIABManager
{
    public static Action billingSupportedEvent;
    public static Action<string> billingNotSupportedEvent;
    public static Action<GooglePurchase> purchaseSucceededEvent;
    public static Action<string, int> purchaseFailedEvent;
    public static Action<List<GooglePurchase>, List<GoogleSkuInfo>> queryInventorySucceededEvent;
    public static Action<string> queryInventoryFailedEvent;
    public static Action<GooglePurchase> consumePurchaseSucceededEvent;
    public static Action<string> consumePurchaseFailedEvent;
}

public static class GoogleIAB
{
    public static bool nextPurchasePaid;
    public static readonly List<GoogleSkuInfo> skuDetails = new List<GoogleSkuInfo>();
    public static readonly List<string> owned = new List<string>();

    public static void init(string publicKey)
    {
        GoogleIABManager.billingSupportedEvent?.Invoke();
    }

    public static void purchaseProduct(string sku)
    {
        if (!nextPurchasePaid)
        {
            GoogleIABManager.purchaseFailedEvent?.Invoke("not paid: " + sku, 1);
            return;
        }
        nextPurchasePaid = false;
        owned.Add(sku);
        GoogleIABManager.purchaseSucceededEvent?.Invoke(new GooglePurchase { productId = sku });
    }

    public static void queryInventory(string[] skus)
    {
        GoogleIABManager.queryInventorySucceededEvent?.Invoke(owned.Select(id => new GooglePurchase { productId = id }).ToList(), skuDetails.ToList());
    }

    public static void consumeProduct(string sku)
    {
        if (owned.Remove(sku))
        {
            GoogleIABManager.consumePurchaseSucceededEvent?.Invoke(new GooglePurchase { productId = sku });
        }
        else
        {
            GoogleIABManager.consumePurchaseFailedEvent?.Invoke("not owned: " + sku);
        }
    }
}
