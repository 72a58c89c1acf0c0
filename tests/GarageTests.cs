/*
 * Drives the garage scene through typed clicks, opened from the menu's Play button, and checks its
 * objects and state: vehicle browsing and buying, the Facebook share unlock, the popups on repeat
 * visits, the level list and the pages that the back buttons return to.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class GarageTests : Run
{
    // Starts the run and opens the garage from the menu.
    string OpenGarage()
    {
        Type();
        return Type("OnBtnClick Btn_Play");
    }

    [Fact]
    public void GarageOpensOnTheSelectedVehicleWithThePopupEveryThirdVisit()
    {
        // Vehicle 2 is locked and costs 2 × 1500 = 3000, so Buy shows and Play is hidden; 100
        // coins is below its cost.
        StaticVariables.iTotalCoins = 100;
        StaticVariables.sv_icurrentCar = 2;
        Assert.Contains("music: Upgrade", OpenGarage());
        Assert.Equal("100", Garage.Text_TotalCoins.text);
        Assert.True(Garage.mg_Vehicles[2].activeSelf && Garage.mg_BtnBuy.activeSelf && !Garage.mg_BtnPlay.activeSelf);
        Assert.Equal("3000", Garage.Text_VehicleCost.text);
        // Visits 2 and 3: the unlock-all-vehicles popup stays hidden on the second and shows on
        // the third.
        Type("OnBtnClick Btn_UpBack");
        Type("OnBtnClick Btn_Play");
        Assert.False(Garage.mg_UAVehicles.activeSelf);
        Type("OnBtnClick Btn_UpBack");
        Type("OnBtnClick Btn_Play");
        Assert.True(Garage.mg_UAVehicles.activeSelf);
    }

    [Fact]
    public void BrowsingStopsAtTheFirstAndLastVehicle()
    {
        OpenGarage();
        // Prev at vehicle 0 stays at 0 and hides its button.
        Type("OnBtnClick Btn_PrevUpgrade");
        Assert.Equal(0, Garage.mi_VehicleID);
        Assert.False(Garage.mg_BtnPrev.activeSelf);
        // 36 clicks, one more than going from 0 to 35 needs, so the last checks that Next stops at
        // the end.
        for (int i = 0; i < 36; i++)
        {
            Type("OnBtnClick Btn_NextUpgrade");
        }
        Assert.Equal(35, Garage.mi_VehicleID);
        Assert.True(Garage.mg_Vehicles[35].activeSelf && !Garage.mg_Vehicles[34].activeSelf);
        Assert.False(Garage.mg_BtnNext.activeSelf);
    }

    [Fact]
    public void BuyingTakesTheCostOnlyWhenCoinsCoverIt()
    {
        StaticVariables.sv_icurrentCar = 2;
        OpenGarage();
        // No coins yet, so the buy is refused.
        Type("OnBtnClick Bnt_Buy");
        Assert.Equal('0', StaticVariables.strUnlockedVehicles[2]);
        // Exactly the cost: the buy leaves 0 coins and sets character 2 beside the already open
        // vehicle 0, giving 101 followed by 33 zeros.
        StaticVariables.iTotalCoins = 3000;
        Type("OnBtnClick Bnt_Buy");
        Assert.Equal(0, StaticVariables.iTotalCoins);
        Assert.Equal("101000000000000000000000000000000000", StaticVariables.strUnlockedVehicles);
        Assert.True(Garage.mg_BtnPlay.activeSelf && !Garage.mg_BtnBuy.activeSelf);
    }

    [Fact]
    public void SharingUnlocksVehicleOne()
    {
        OpenGarage();
        // Vehicle 1 offers the share button in place of buying.
        Type("OnBtnClick Btn_NextUpgrade");
        Assert.True(Garage.mg_BtnFB.activeSelf);
        string shown = Type("OnBtnClick Btn_FBShare");
        Assert.Contains("open: https://www.facebook.com/sharer/sharer.php?u=", shown);
        Assert.Contains("toast: Congratulations !, Selected Vehicle Unlocked..!!", shown);
        Assert.Equal('1', StaticVariables.strUnlockedVehicles[1]);
        Assert.True(Garage.mg_BtnPlay.activeSelf && !Garage.mg_BtnFB.activeSelf);
    }

    [Fact]
    public void GaragePlayOpensLevelsWithThePopupEveryFourthTimeAndBackButtonsReturn()
    {
        OpenGarage();
        // Four trips to the level page and back; the unlock-all-levels popup shows only on the
        // fourth.
        for (int i = 1; i <= 4; i++)
        {
            Type("OnBtnClick Btn_Play");
            Assert.True(Garage.mg_Levelselect.activeSelf && !Garage.mg_VehicleObj.activeSelf);
            Assert.Equal(i == 4, Garage.mg_UALevels.activeSelf);
            Type("OnBtnClick Btn_LSBack");
            Assert.True(Garage.mg_Upgrade.activeSelf && !Garage.mg_Levelselect.activeSelf);
        }
        Type("OnBtnClick Btn_Store");
        Assert.True(Garage.mg_Store.activeSelf && !Garage.mg_Upgrade.activeSelf);
        // UpBack returns to the menu scene even with the store page open.
        Type("OnBtnClick Btn_UpBack");
        Assert.Equal("F_Menu", SceneManager.loadedScene);
    }

    [Fact]
    public void FreeRoamButtonLoadsTheFreeGameWhenBought()
    {
        // The freemode pref set to true lets the free roam button load Free_Game.
        PlayerPrefs.SetString("freemode", "true");
        OpenGarage();
        Type("OnBtnClick Btn_Freerome");
        Assert.Equal("Free_Game", SceneManager.loadedScene);
        Assert.True(MenuHandler.freemode);
    }

    [Fact]
    public void UnlockAllPopupsAskBillingAndClose()
    {
        OpenGarage();
        // Opened directly, so the test does not rest on visit counts; each unpaid stub purchase
        // fails with not paid and the SKU.
        Garage.Call_UnlockAllLevelsPage(true);
        Garage.Call_UnlockAllVehiclesPage(true);
        Assert.Contains("not paid: " + InAppPurchaseManager.allSkus[6], Type("OnBtnClick Btn_UnlockAllLevels"));
        Assert.Contains("not paid: " + InAppPurchaseManager.allSkus[7], Type("OnBtnClick Btn_UnlockAllUpgrades"));
        Type("OnBtnClick Btn_CloseUnlockLevels");
        Type("OnBtnClick Btn_CloseUnlockVehicles");
        Assert.False(Garage.mg_UALevels.activeSelf || Garage.mg_UAVehicles.activeSelf);
    }

    [Theory]
    [InlineData(3, 0)]
    [InlineData(7, -1110)]
    [InlineData(12, -2242)]
    public void LevelListIsPlacedAndLockedByUnlockedLevels(int unlocked, float x)
    {
        // Levels below the unlocked count are open: with 3, the locks on levels 4 to 15 are
        // active.
        StaticVariables.iUnlockLevels = unlocked;
        OpenGarage();
        var list = SceneManager.objects.Single(o => o.name == "LevelList");
        Assert.Equal(x, list.GetComponent<RectTransform>().localPosition.x);
        var locks = LevelSelectionHandler._instance.mg_LevelLocks;
        Assert.Equal(Enumerable.Range(0, 15).Select(i => i >= unlocked), locks.Select(l => l.activeSelf));
    }
}
