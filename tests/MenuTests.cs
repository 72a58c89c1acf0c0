/*
 * Drives the main menu through the Run host by typing button clicks, then checks static fields,
 * loaded scenes and printed output for coins, page choice, sound, ads, sign-in, store billing,
 * free roam and store links. Each test first starts the host with Type() and reads the menu and
 * garage through Menu and Garage.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.SceneManagement;
using Xunit;

public class MenuTests : Run
{
    [Fact]
    public void MenuOpensWithCoinsPageSoundAdsAndSignIn()
    {
        // These statics are set before Type() starts the host, so the menu reads them on opening:
        // 500 coins show as "500", and page ID 2 leaves only the third page active.
        StaticVariables.iTotalCoins = 500;
        StaticVariables.iSoundStatus = 0;
        StaticVariables.mi_UIPageEnableID = 2;
        string shown = Type();
        Assert.Equal("500", Menu.Text_TotalCoins.text);
        Assert.Equal(new[] { false, false, true }, Menu.mg_UIObjs.Select(page => page.activeSelf));
        // A sound status of 0 opens the menu with the listener muted.
        Assert.Equal(0, AudioListener.volume);
        Assert.True(Advertisement.isInitialized);
        Assert.Contains("ad: MENU_page 1", shown);
        Assert.True(PlusButtonsAPIExample.mee.buttonsShown);
        Assert.True(GSConfig.isSignG);

        // Signing out first lets the checks below show that going to the garage and back neither
        // signs in again nor adds a second SoundsHandler object.
        Prime31.PlayGameServices.signedIn = false;
        Type("OnBtnClick Btn_Play");
        Type("OnBtnClick Btn_UpBack");
        Assert.Equal("F_Menu", SceneManager.loadedScene);
        Assert.False(Prime31.PlayGameServices.isSignedIn());
        Assert.Single(SceneManager.objects, o => o.GetComponent<SoundsHandler>());
    }

    [Fact]
    public void PageButtonsShowTheirPages()
    {
        Type();
        Type("OnBtnClick Btn_Settings");
        Assert.True(Menu.mg_UIObjs[1].activeSelf && !Menu.mg_UIObjs[0].activeSelf);
        Type("OnBtnClick Btn_Store");
        Assert.True(Menu.mg_UIObjs[2].activeSelf && !Menu.mg_UIObjs[1].activeSelf);
        Type("OnBtnClick Btn_SetBack");
        Assert.True(Menu.mg_UIObjs[0].activeSelf && !Menu.mg_UIObjs[2].activeSelf);
    }

    [Fact]
    public void PlayGoesThroughLoadingToTheGarage()
    {
        Type();
        string shown = Type("OnBtnClick Btn_Play");
        Assert.Equal("F_Upgrade", SceneManager.loadedScene);
        Assert.Contains("== F_Upgrade ==", shown);
        Assert.True(Garage.mg_Vehicles[0].activeSelf && Garage.mg_BtnPlay.activeSelf);
    }

    [Fact]
    public void FreeRoamOpensTheGarageWhenBoughtElseAsksBilling()
    {
        Type();
        // With storeProducts cleared and no freemode pref, free roam prints the SKU at index 8 as
        // not paid, refills the product list and stays on F_Menu.
        InAppPurchaseManager.storeProducts = null;
        string shown = Type("OnBtnClick Btn_Freerome");
        Assert.Contains("not paid: " + InAppPurchaseManager.allSkus[8], shown);
        Assert.NotNull(InAppPurchaseManager.storeProducts);
        Assert.Equal("F_Menu", SceneManager.loadedScene);

        // Once the freemode pref reads "true", the same button opens the garage in free mode, and
        // next vehicle then Play loads Free_Game with car 1.
        PlayerPrefs.SetString("freemode", "true");
        Type("OnBtnClick Btn_Freerome");
        Assert.Equal("F_Upgrade", SceneManager.loadedScene);
        Assert.True(MenuHandler.freemode);
        Type("OnBtnClick Btn_NextUpgrade");
        Type("OnBtnClick Btn_Play");
        Assert.Equal("Free_Game", SceneManager.loadedScene);
        Assert.Equal(1, StaticVariables.sv_icurrentCar);
    }

    [Fact]
    public void SoundButtonFlipsStatusVolumeAndLabels()
    {
        Type();
        // The first press leaves status 0 and mutes; the second restores volume 1, and each press
        // swaps which label is active.
        Type("OnBtnClick Btn_Sound");
        Assert.Equal(0, StaticVariables.iSoundStatus);
        Assert.Equal(0, AudioListener.volume);
        Assert.True(Menu.Text_SoundOff.activeSelf && !Menu.Text_SoundOn.activeSelf);
        Type("OnBtnClick Btn_Sound");
        Assert.Equal(1, AudioListener.volume);
        Assert.True(Menu.Text_SoundOn.activeSelf && !Menu.Text_SoundOff.activeSelf);
    }

    [Fact]
    public void LeaderboardShowsWhenSignedInAchievementsSignInFirst()
    {
        Type();
        Assert.Contains("leaderboard: LEADERBOARD_ID", Type("OnBtnClick Btn_LB"));
        // While signed out, the achievements button prints nothing, marks achievements to show on
        // sign-in and signs in.
        Prime31.PlayGameServices.signedIn = false;
        string shown = Type("OnBtnClick Btn_Ach");
        Assert.DoesNotContain("achievements:", shown);
        Assert.True(GameConfigs2015.ShowAchievementsOnSignIn);
        Assert.True(Prime31.PlayGameServices.isSignedIn());
    }

    [Fact]
    public void MoreGamesOpensThePublishersStoreSearch()
    {
        Type();
        Assert.Contains("open: market://search?q=pub:Example Publisher", Type("OnBtnClick Btn_MG"));
        // After Play moves to the garage, the same button searches for a different publisher.
        Type("OnBtnClick Btn_Play");
        Assert.Contains("open: market://search?q=pub:Example Studio", Type("OnBtnClick Btn_MG"));
    }

    [Fact]
    public void SignInShowsTheSignOutSpriteAndHideGplusHidesPromotion()
    {
        Type();
        Assert.True(GSConfig.isSignG);
        Type("OnBtnClick Btn_Settings");
        Assert.True(Menu.spr_SignOut.activeSelf && !Menu.spr_SignIn.activeSelf);
        // A failed authentication event clears the sign-in flag.
        Prime31.GPGManager.authenticationFailedEvent("cancelled");
        Assert.False(GSConfig.isSignG);
        Type("HideGplus");
        Assert.False(PlusButtonsAPIExample.mee.buttonsShown);
    }
}
