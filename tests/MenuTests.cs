/*
 * Checks the main menu by setting the stored RemoveAds preference, loading the menu scene, running
 * one frame and reading what the game printed to the captured console log. Each test starts from a
 * reset world and checks log lines along with flags on the ads singleton and the preferences.
 */
using UnityEngine;
using Xunit;

public class MenuTests : SceneTest
{
    /// <summary>
    /// The preference is written before the scene loads so the menu's start-up code reads it, and
    /// one frame lets that code run before the MainMenu is looked up.
    /// </summary>
    MainMenu StartMenu(int removeAds)
    {
        PlayerPrefs.SetInt("RemoveAds", removeAds);
        Scenes.Menu();
        Host.Frame();
        return Find<MainMenu>();
    }

    [Fact]
    public void StartShowsAdsUnlessRemoved()
    {
        StartMenu(0);
        Assert.Contains("Ads: banner 0", log.ToString());
        Assert.Contains("Ads: interstitial 0", log.ToString());
        Assert.Contains("GameAnalytics: Undefined MainMenu/ShowInterstitial", log.ToString());
        Assert.False(ConsoliAds.Instance.hideAds);

        // The log and the host are cleared between the two starts so the second half's
        // DoesNotContain checks can't match output from the first start.
        log.GetStringBuilder().Clear();
        Host.Reset();
        StartMenu(1);
        Assert.Contains("Ads: banner hidden", log.ToString());
        Assert.DoesNotContain("Ads: banner 0", log.ToString());
        // Matching the bare word rejects any interstitial line at all, not only one with a given
        // argument.
        Assert.DoesNotContain("interstitial", log.ToString());
        Assert.True(ConsoliAds.Instance.hideAds);
    }

    [Fact]
    public void ButtonsPlayOpenAndExit()
    {
        // The buttons are driven in one call, so the checks only look for the scene load, the two
        // URL openings and the quit in the output.
        Program.PlayMenu();
        string output = log.ToString();
        Assert.Contains("Load scene: 2", output);
        Assert.Contains("Application.OpenURL: https://example.com/privacy", output);
        Assert.Contains("Application.OpenURL: " + ConsoliAds.Instance.MoreFunURL(), output);
        Assert.Contains("Application.Quit", output);
    }

    [Fact]
    public void RemoveAdsAndRestoreGrantNothing()
    {
        MainMenu menu = StartMenu(0);
        menu.RemoveAdsUp();
        menu.RestorePurchases();
        // Both calls run without granting anything, so the stored RemoveAds value must still be 0.
        Assert.Contains("product 0 not bought (unpaid)", log.ToString());
        Assert.Contains("nothing to restore", log.ToString());
        Assert.Equal(0, Preferences.Instance.RemoveAds);
    }

    [Fact]
    public void LeaderboardOnlyWhenReachable()
    {
        MainMenu menu = StartMenu(0);
        // Reachability is set right before each call, and only the reachable call may log the
        // leaderboard.
        Application.internetReachability = NetworkReachability.NotReachable;
        menu.OnShowLeaderBoard();
        Assert.DoesNotContain("PlayGames: leaderboard", log.ToString());
        Application.internetReachability = NetworkReachability.ReachableViaCarrierDataNetwork;
        menu.OnShowLeaderBoard();
        Assert.Contains("PlayGames: leaderboard top_distance", log.ToString());
    }

    [Fact]
    public void BackKeyOpensExitDialog()
    {
        MainMenu menu = StartMenu(0);
        // Three frames run before Escape to show the dialog stays hidden until the key is pressed.
        Host.Run(3);
        Assert.False(menu.ExitDialog.activeSelf);
        Program.Press(KeyCode.Escape);
        Assert.True(menu.ExitDialog.activeSelf);
    }
}
