/*
 * Checks purchases through the billing stub: paid store items 1, 0, 6, 7 and 8 grant coins, no
 * ads, all levels, all vehicles and free roam; an unpaid one grants nothing; and starting billing
 * saves listed prices and consumes owned purchases.
 */
using UnityEngine;
using Xunit;

public class BillingTests : Run
{
    [Fact]
    public void PaidPurchasesGrantTheirRewards()
    {
        Type();
        Pay(1);
        Assert.Equal(25000, StaticVariables.iTotalCoins);
        Pay(0);
        Assert.Equal("true", PlayerPrefs.GetString(gameConfigs.NoAdsDone));
        var menu = Menu;
        // With no-ads bought, the all-levels purchase prints no ad line.
        Assert.DoesNotContain("ad: ", Pay(6));
        Assert.Equal(15, StaticVariables.iUnlockLevels);
        // The all-levels purchase ends with a different Menu than before.
        Assert.NotSame(menu, Menu);
        Pay(7);
        Assert.Equal(StaticVariables.strUnlockedVehiclesRef, StaticVariables.strUnlockedVehicles);
        Pay(8);
        Assert.Equal("true", PlayerPrefs.GetString("freemode"));
    }

    [Fact]
    public void UnpaidPurchaseChangesNothingAndItsReQueryConsumesOwnedPurchases()
    {
        Type();
        Type("purchaseProduct 2");
        Assert.Equal(0, StaticVariables.iTotalCoins);
        Pay(1);
        Type("purchaseProduct 2");
        Assert.Equal(50000, StaticVariables.iTotalCoins);
        Assert.Empty(GoogleIAB.owned);
    }

    [Fact]
    public void BillingStartStoresPricesAndConsumesOwnedPurchases()
    {
        GoogleIAB.skuDetails.Add(new GoogleSkuInfo { productId = InAppPurchaseManager.allSkus[1], price = "$0.99" });
        GoogleIAB.owned.Add(InAppPurchaseManager.allSkus[3]);
        Type();
        Assert.Equal("$0.99", PlayerPrefs.GetString(InAppPurchaseManager.allSkus[1]));
        // Item 3 is the 100000 Coins pack, credited when the owned purchase is consumed at start.
        Assert.Equal(100000, StaticVariables.iTotalCoins);
        Assert.Empty(GoogleIAB.owned);
    }
}
