/*
 * Checks that settings, shop purchases, video rewards, interstitial ads and saved progress hold
 * across scene loads and restarts. TestGame.Start gives each test its own new save folder, and
 * passing the returned folder back restarts the game on the same save. Purchase and ad results are
 * forced through IAPButton.AnswerPaidForTests and Advertisement.AnswerForTests and set back to
 * failing right after the click. Interstitials are counted from the lines Player writes to
 * Player.Out.
 */
using System.IO;
using System.Linq;
using System.Reflection;
using Example;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.Purchasing;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;
using static TestGame;

public class ProgressTests
{
    static int Gold => GameState.Instance.gold;

    [Fact]
    public void SettingsKeepVolumeAndTutorial()
    {
        // The folder is kept for the restart at the end of the test.
        string folder = Start("Home");
        Assert.NotNull(GameObject.Find("TutorialHint"));
        Open("Settings");
        Assert.Equal("100%", Text("VolumeText"));
        Player.Command("set Volume 0.4");
        Assert.Equal("40%", Text("VolumeText"));
        Player.Command("click Tutorial");
        Open("Home");
        Assert.Null(GameObject.Find("TutorialHint"));

        // Restarting on the same folder shows the 40% volume was saved.
        Start("Settings", folder);
        Assert.Equal("40%", Text("VolumeText"));
    }

    [Fact]
    public void ShopPaysOnlyPaidPurchasesAndTurnsAdsOff()
    {
        Start("IAPsMenu");
        int gold = Gold, silver = GameState.Instance.silver;
        // Without a paid answer the purchase fails: gold is unchanged, Failure shows and no
        // success box appears.
        Player.Command("click BuySmall");
        Assert.Equal(gold, Gold);
        Assert.NotNull(GameObject.Find("Failure"));
        Assert.Null(GameObject.Find("SuccessDialogueBox"));

        IAPButton.AnswerPaidForTests(true);
        Player.Command("click BuySmall");
        IAPButton.AnswerPaidForTests(false);
        // The small pack pays 100 gold and 1000 silver and also turns ads off.
        Assert.Equal(gold + 100, Gold);
        Assert.Equal(silver + 1000, GameState.Instance.silver);
        Assert.False(SaveGame.Instance.adsOn);
        Assert.Equal("100", Text("SuccessGold"));
        Assert.Null(GameObject.Find("Failure"));
        Player.Wait(1);
        // The shown gold counts up over time: after 1 s it lies strictly between the old and new
        // amounts, and after 2.1 s it equals the new one.
        int shown = int.Parse(Text("Gold"));
        Assert.InRange(shown, gold + 1, gold + 99);
        Player.Wait(1.1f);
        Assert.Equal((gold + 100).ToString(), Text("Gold"));
    }

    [Fact]
    public void VideoRewardPaysOnlyWhenFinishedAndKeepsAds()
    {
        Start("IAPsMenu");
        int gold = Gold;
        Player.Command("click Video");
        Assert.Equal(gold, Gold);
        Assert.NotNull(GameObject.Find("Failure"));

        Advertisement.AnswerForTests(ShowResult.Finished);
        Player.Command("click Video");
        Advertisement.AnswerForTests(ShowResult.Failed);
        Assert.Equal(gold + 100, Gold);
        // Unlike a paid purchase, a finished video leaves ads on.
        Assert.True(SaveGame.Instance.adsOn);
    }

    [Fact]
    public void InterstitialAtMostOncePer300SecondsWhileAdsOn()
    {
        // The private static counter is set back to zero through reflection, because static state
        // outlives a single test.
        typeof(AdDisplay).GetField("timesDisplayed", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, 0);
        var output = new StringWriter();
        Start("Home");
        // Output is captured only after Start, so the first Home load does not count.
        Player.Out = output;
        int Ads() => output.ToString().Split('\n').Count(l => l.Contains("an ad would show"));

        Open("Home");
        Assert.Equal(0, Ads());
        // Only after a 300 s wait does the next Open show an ad; the Settings and Home opens right
        // after it fall in the same window, so the count stays at 1.
        Player.Wait(300);
        Open("Home");
        Open("Settings");
        Open("Home");
        Assert.Equal(1, Ads());
        Player.Wait(300);
        Open("Home");
        Assert.Equal(2, Ads());

        // With ads off, no interstitial shows even after another 300 s.
        SaveGame.Instance.adsOn = false;
        Player.Wait(300);
        Open("Home");
        Assert.Equal(2, Ads());
        Player.Out = System.Console.Out;
    }

    [Fact]
    public void ProgressSurvivesRestart()
    {
        string folder = Start("Home");
        Assert.Equal(0, SaveGame.Instance.currentLevel);
        Assert.Equal(new[] { 0 }, WeaponManager.Instance.GetOwnedWeapons().Select(w => w.identifier));
        Assert.Equal(new[] { 0 }, SuitManager.Instance.GetOwnedSuits().Select(s => s.identifier));
        Assert.True(SaveGame.Instance.tutorial && SaveGame.Instance.adsOn && Gold > 0);

        // A hardcore level of -1 is saved and read back unchanged.
        SaveGame.Instance.currentLevel = 4;
        SaveGame.Instance.currentHardcoreLevel = -1;
        SaveGame.Instance.chapterNumber = 1;
        SaveGame.Instance.GetWeaponSave(4).level = 3;
        SaveGame.Instance.GetWeaponSave(2).level = 1;
        SaveGame.Instance.GetSuitSave(2).owned = true;
        GameState.Instance.equippedWeaponID = 4;
        GameState.Instance.equippedSuitID = 2;
        GameState.Instance.gold = 777;
        // Saved explicitly before the restart, which reads everything back from the folder.
        SaveGame.Instance.Save();

        Start("Home", folder);
        Assert.Equal((4, -1, 1), (SaveGame.Instance.currentLevel, SaveGame.Instance.currentHardcoreLevel, SaveGame.Instance.chapterNumber));
        Assert.Equal(3, SaveGame.Instance.GetWeaponSave(4).level);
        // Weapons 2 and 4, given levels before the save, come back owned with weapon 0, in
        // ascending order.
        Assert.Equal(new[] { 0, 2, 4 }, WeaponManager.Instance.OwnedSortedInfo.Select(w => w.identifier));
        Assert.Equal(new[] { 0, 2 }, SuitManager.Instance.OwnedSortedSuits.Select(s => s.identifier));
        Assert.Equal((4, 2, 777), (GameState.Instance.equippedWeaponID, GameState.Instance.equippedSuitID, Gold));
        Assert.Equal("777", Text("Gold"));
    }
}
