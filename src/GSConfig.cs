/*
 * Keeps a list of collected-object counts in PlayerPrefs and wraps Google Play Games calls for
 * achievements, leaderboards and saved-game snapshots. Awake stores the instance in a static field
 * and subscribes to authentication events, which set the static isSignG flag. Start either loads
 * the stored int array or writes the default one. Each static show method opens its screen when
 * signed in; otherwise it records the request in a GameConfigs2015 flag and starts authentication
 * instead. Saving packs three PlayerPrefs values into a named snapshot.
 */
using System;
using Prime31;
using UnityEngine;
using UnityEngine.SceneManagement;


public class GSConfig : MonoBehaviour
{
    private void Awake()
    {
        obj = this;
        // Each authentication result reaches one of these two handlers, so isSignG follows the
        // latest success or failure.
        GPGManager.authenticationSucceededEvent += authenticationSucceededEvent;
        GPGManager.authenticationFailedEvent += HandleAuthenticationFailedEvent;
    }

    private static GSConfig obj;

    private void Start()
    {
        Debug.Log("------- GSCOnfig start::" + objCollectList.Length);
        print("------- GSCOnfig start 11::" + objCollectList.Length);
        // When the stored array has elements, it replaces the in-memory list, so its length can
        // differ from 18. Otherwise the current list is written under the same key, so a later run
        // with a non-empty list takes the first branch.
        if (PlayerPrefsX.GetIntArray("objCollectedCount").Length > 0)
        {
            Debug.Log("--GSConfig already have data");
            objCollectList = PlayerPrefsX.GetIntArray("objCollectedCount");
        }
        else
        {
            Debug.Log("--GSConfig don't have data");
            PlayerPrefsX.SetIntArray("objCollectedCount", objCollectList);
        }

        print("------- GSCOnfig start 22::" + objCollectList.Length);
    }

    private void Update()
    {
    }

    private void OnDisable()
    {
    }

    #region GooglePlayGamesEvents

    private void authenticationSucceededEvent(string param)
    {
        isSignG = true;
    }

    private void HandleAuthenticationFailedEvent(string param)
    {
        Debug.Log("Sign in failed GPG");
        isSignG = false;
    }

    #endregion

    #region GPGS

    public static string LeaderBoardID = "LEADERBOARD_ID";
    public static string ACH_1 = "ACHIEVEMENT_1_ID";
    public static string ACH_2 = "ACHIEVEMENT_2_ID";
    public static string ACH_3 = "ACHIEVEMENT_3_ID";
    public static string ACH_4 = "ACHIEVEMENT_4_ID";
    public static string ACH_5 = "ACHIEVEMENT_5_ID";

    public static string[] Ach_all = {};
    public static bool isSignG;

    /// <summary>
    /// The thresholds are checked independently, not as else-ifs. For example, iUnlockLevels = 10
    /// passes the 2, 4 and 9 checks and requests ACH_1 through ACH_3 in one call. Nothing is
    /// requested unless gameConfigs.ForMobile is true.
    /// </summary>
    public static void CheckAchievments()
    {
        if (gameConfigs.ForMobile)
        {
            if (StaticVariables.iUnlockLevels >= 2)
            {
                PlayGameServices.unlockAchievement(ACH_1, true);
            } 

            if (StaticVariables.iUnlockLevels >= 4)
            {
                PlayGameServices.unlockAchievement(ACH_2, true);
            }

            if (StaticVariables.iUnlockLevels >= 9)
            {
                PlayGameServices.unlockAchievement(ACH_3, true);
            }

            if (StaticVariables.iUnlockLevels >= 11)
            {
                PlayGameServices.unlockAchievement(ACH_4, true);
            }

            if (StaticVariables.iUnlockLevels >= 13)
            {
                PlayGameServices.unlockAchievement(ACH_5, true);
            } 
        }
    }

    public static void ShowAchievements()
    {
        // The OnSignIn flag is cleared when already signed in and set when authentication has to
        // start first.
        if (PlayGameServices.isSignedIn())
        {
            GameConfigs2015.ShowAchievementsOnSignIn = false;
            PlayGameServices.showAchievements();
        }
        else
        {
            GameConfigs2015.ShowAchievementsOnSignIn = true;
            PlayGameServices.authenticate();
        }
    } 

    public static void ShowLeaderBoard()
    {
        if (PlayGameServices.isSignedIn())
        {
            GameConfigs2015.ShowLeaderBoardsOnSignIn = false;
            PlayGameServices.showLeaderboard(LeaderBoardID);
        }
        else
        {
            GameConfigs2015.ShowLeaderBoardsOnSignIn = true;
            PlayGameServices.authenticate();
        }
    }

    public static void checkResqueAndBlockersAchievements()
    {
       
    }

    public static int[] UnlockAchievementLevel = new int[] {5, 10, 20, 40, 50, 75, 90, 101, 125, 150};

    public static int[] UnlockAchievementPowerups = new int[] {50, 75, 50, 5, 75};

    public static int[] UnlockAchievementUseBoosters = new int[] {1, 3, 4, 1, 4};


    public static void ShowSavedGames() {
        if (PlayGameServices.isSignedIn())
        {
            GameConfigs2015.ShowSavedGamessOnSignIn = false;
            PlayGameServices.showSnapshotList(5, "Saved Game Progress..", false, false);
            // The load uses the same key that SaveMyDataSavedGames writes to.
            PlayGameServices.loadSnapshot("trainsimSavedKey");
        }
        else
        {
            GameConfigs2015.ShowSavedGamessOnSignIn = true;
            PlayGameServices.authenticate();
        }
    }

    public static void SaveMyDataSavedGames()
    {
        // Best distance, coins and gems are joined with underscores, each defaulting to 1 when
        // unset. For example, 250, 40 and 3 give "250_40_3", which is then UTF-8 encoded as the
        // snapshot body.
        var strdata = PlayerPrefs.GetInt("bestDistance", 1) + "_" +
                      PlayerPrefs.GetInt("_TotalCoins", 1) + "_" +
                      PlayerPrefs.GetInt("totalGems", 1);

        var data = System.Text.Encoding.UTF8.GetBytes(strdata);

        // The description shows the same three values in readable form, for example "250 Best
        // Distance, 40 Coins, 3 Total Gems". A conflict between snapshots resolves to the most
        // recently modified one.
        PlayGameServices.saveSnapshot("trainsimSavedKey", true, data, (PlayerPrefs.GetInt("bestDistance", 1) +
                                                                       " Best Distance, "
                                                                       + PlayerPrefs.GetInt("_TotalCoins", 1) +
                                                                       " Coins, " +
                                                                       PlayerPrefs.GetInt("totalGems", 1) +
                                                                       " Total Gems"),
            GPGSnapshotConflictPolicy.MOST_RECENTLY_MODIFIED);
    }

    #endregion

    #region InternalVariables

    /// <summary>
    /// Holds 18 zero counts by default. Start may replace it with the stored array, whose length
    /// can differ.
    /// </summary>
    public static int[] objCollectList = new int[18];
    
    #endregion
}
