/*
 * Checks Play Games handling after the host starts: collected-object counts in prefs, achievements
 * by unlocked levels, and saved games built from distance, coins and gems.
 */
using Xunit;

public class PlayGamesTests : Run
{
    [Fact]
    public void CollectedCountsAreWrittenOnAFirstRunElseLoaded()
    {
        Type();
        // A first run writes eighteen zeroes, and sending Start again to the first scene object
        // then loads the stored array instead.
        Assert.Equal(new int[18], PlayerPrefsX.GetIntArray("objCollectedCount"));
        PlayerPrefsX.SetIntArray("objCollectedCount", new[] { 4, 5 });
        UnityEngine.SceneManagement.SceneManager.objects[0].SendMessage("Start");
        Assert.Equal(new[] { 4, 5 }, GSConfig.objCollectList);
    }

    [Fact]
    public void AchievementsUnlockByLevelCount()
    {
        Type();
        // Nine unlocked levels earn achievements 1 to 3 but not 4.
        StaticVariables.iUnlockLevels = 9;
        string shown = Type("CheckAchievments");
        Assert.Contains("achievement unlocked: ACHIEVEMENT_1_ID", shown);
        Assert.Contains("achievement unlocked: ACHIEVEMENT_2_ID", shown);
        Assert.Contains("achievement unlocked: ACHIEVEMENT_3_ID", shown);
        Assert.DoesNotContain("ACHIEVEMENT_4_ID", shown);
    }

    [Fact]
    public void SavedGamesSaveTheGamesCoinsAndLoadBackWhenSignedIn()
    {
        Type();
        // The saved value joins best distance, coins and gems with underscores, so 120, 45 and 3
        // give "120_45_3".
        Assert.Contains("saved game trainsimSavedKey: 1_1_1", Type("SaveMyDataSavedGames"));
        UnityEngine.PlayerPrefs.SetInt("bestDistance", 120);
        StaticVariables.iTotalCoins = 45;
        UnityEngine.PlayerPrefs.SetInt("totalGems", 3);
        Type("SaveMyDataSavedGames");
        Assert.Contains("loaded game trainsimSavedKey: 120_45_3 (120 Best Distance, 45 Coins, 3 Total Gems)", Type("ShowSavedGames"));

        // While signed out, loading waits: a flag asks for saved games once sign-in completes.
        Prime31.PlayGameServices.signedIn = false;
        Assert.DoesNotContain("loaded game", Type("ShowSavedGames"));
        Assert.True(GameConfigs2015.ShowSavedGamessOnSignIn);
        Assert.True(GSConfig.isSignG);
    }
}
