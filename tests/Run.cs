using System;
using System.IO;
using Prime31;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test is a new run of the example host: what a run keeps in static state is cleared first.
public abstract class Run
{
    readonly StringWriter output = new StringWriter();

    protected Run()
    {
        PlayerPrefs.DeleteAll();
        foreach (var listeners in typeof(GoogleIABManager).GetFields())
        {
            listeners.SetValue(null, null);
        }
        GoogleIAB.nextPurchasePaid = false;
        GoogleIAB.owned.Clear();
        GoogleIAB.skuDetails.Clear();
        PlayGameServices.signedIn = GSConfig.isSignG = false;
        GSConfig.objCollectList = new int[18];
        MenuHandler.isSoundInstantiated = MenuHandler.checkAuth = false;
        UpgradeManager._iVehiclecount = UpgradeManager._iLevelscount = 0;
        StaticVariables.sv_icurrentCar = StaticVariables.mi_UIPageEnableID = 0;
        Console.SetOut(output);
    }

    protected static MenuHandler Menu => MenuHandler._instance;
    protected static UpgradeManager Garage => UpgradeManager._instance;

    // Starts the host, or types a line into it; returns what it printed.
    protected string Type(string line = null)
    {
        output.GetStringBuilder().Clear();
        if (line == null)
        {
            Host.Start();
        }
        else
        {
            Host.Type(line);
        }
        return output.ToString();
    }

    // Buys SKU sku from the menu's store, with the purchase marked paid.
    protected string Pay(int sku)
    {
        GoogleIAB.nextPurchasePaid = true;
        return Type("purchaseProduct " + sku);
    }
}
