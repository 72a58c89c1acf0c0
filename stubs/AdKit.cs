// Stand-in for the publisher's ad and cross-promotion kit (gameConfigs, GameConfigs2015,
// PlusButtonsAPIExample): no ad service, it prints the ads, toasts and buttons it would show.
using UnityEngine;

public class gameConfigs : MonoBehaviour
{
    public static gameConfigs mee;
    public static bool ForMobile = true;
    // PlayerPrefs key that holds "true" once no-ads is bought.
    public static string NoAdsDone = "NoAdsDone";
    public static string MENU_page = "MENU_page";

    void Awake()
    {
        mee = this;
    }

    public void runActions(string page, int step)
    {
        if (PlayerPrefs.GetString(NoAdsDone) != "true")
        {
            print("ad: " + page + " " + step);
        }
    }

    public void jarToast(string text)
    {
        print("toast: " + text);
    }
}

public static class GameConfigs2015
{
    public static bool ShowAchievementsOnSignIn;
    public static bool ShowLeaderBoardsOnSignIn;
    public static bool ShowSavedGamessOnSignIn;
}

public class PlusButtonsAPIExample : MonoBehaviour
{
    public static PlusButtonsAPIExample mee;
    public bool buttonsShown;

    void Awake()
    {
        mee = this;
    }

    public void ShoweButtons()
    {
        buttonsShown = true;
        print("promotion buttons shown");
    }

    public void HideButtons()
    {
        buttonsShown = false;
        print("promotion buttons hidden");
    }
}
