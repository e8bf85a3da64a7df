using System.IO;
using System.Linq;
using Example;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;
using static TestGame;

public class CampaignTests
{
    static bool Clickable(string name) => GameObject.Find(name).GetComponent<Button>().interactable;
    static SaveGame Save => SaveGame.Instance;
    static GameState State => GameState.Instance;

    // From level select through the briefing (skipped) into the level's arena.
    static void Play(int level)
    {
        Open("LevelSelect");
        Player.Command("click Level" + level);
        Player.Command("click Go");
        Player.Command("click Go");
    }

    static void Win()
    {
        GameControl.Instance.p2Ninja.TakeDamage(10000);
        Player.Frame();
    }

    [Fact]
    public void LevelSelectWrapsChaptersLocksLevelsAndSaves()
    {
        string folder = Start("LevelSelect");
        Transform pages = GameObject.Find("Pages").transform;
        Assert.Null(GameObject.Find("HardcoreToggle"));
        Assert.True(Clickable("Level1") && Clickable("Level-1"));
        Assert.False(Clickable("Level2") || Clickable("Level-2"));
        Assert.Contains(GameObject.Find("Level2").transform.Cast<Transform>(), child => child.name == "Locked(Clone)");
        Player.Command("click PrevChapter");
        Player.Wait(1);
        Assert.Equal((2, -3840f), (Save.chapterNumber, pages.localPosition.x));

        Save.currentLevel = 4;
        Play(5);
        Win();
        Start("LevelSelect", folder);
        pages = GameObject.Find("Pages").transform;
        Assert.Equal(-3840f, pages.localPosition.x);
        Assert.True(Clickable("Level6"));
        Assert.False(Clickable("Level45"));
        Player.Command("click NextChapter");
        Player.Command("click HardcoreToggle");
        Player.Wait(1);
        Assert.Equal((0f, 1440f, "Normal"), (pages.localPosition.x, pages.localPosition.y, Text("HardcoreText")));

        // With progress 44, level 45 sits on the last page the navigator reaches; with 45, the Eclipse page opens.
        Save.currentLevel = 44;
        Save.Save();
        Start("LevelSelect", folder);
        Player.Command("click PrevChapter");
        Player.Wait(1);
        Assert.Equal(0f, GameObject.Find("Level45").transform.position.x);
        Save.currentLevel = 45;
        Save.Save();
        Start("LevelSelect", folder);
        Assert.True(Save.hardcore);
        Player.Command("click NextChapter");
        Assert.Equal(3, Save.chapterNumber);
        Player.Command("click Level45");
        Assert.Equal(("LevelMenu", 45), (SceneManager.GetActiveScene().name, State.activeLevel));
    }

    [Fact]
    public void BriefingShowsCardsRewardsAndDifficultyThenGoFillsTheFight()
    {
        Start("LevelSelect");
        Player.Command("click Level1");
        Transform dialogue = GameObject.Find("Dialogue").transform;
        Assert.Single(dialogue.Cast<Transform>());
        Assert.Equal(("Skip", "20", "200", "None", "Easy"), (Text("GoText"), Text("RewardGold"), Text("RewardSilver"), Text("RewardWeapon"), Text("Difficulty")));
        Player.Command("click Go");
        Assert.Equal(new[] { "CardL(Clone)", "CardR(Clone)", "CardR(Clone)" }, dialogue.Cast<Transform>().Take(3).Select(child => child.name));
        Assert.Equal("Go!", Text("GoText"));
        Player.Command("click Go");
        Assert.Equal("Dojo", SceneManager.GetActiveScene().name);
        Assert.Equal((60f, 0.5f, 0.9f, 1, 0), (State.p2Health, State.p2AttackPercentage, State.p2AIReactionTime, State.p2SuitId, State.p2WeaponId));
        Assert.Equal(typeof(EmptyController), State.p2Controller);
        Assert.Equal((20, 200, -1), (State.gameOverPackage.gold, State.gameOverPackage.silver, State.gameOverPackage.weapon));
        Assert.Equal(60f, GameControl.Instance.p2Ninja.health);

        // A cleared level pays a quarter; harder enemies rate harder.
        Save.currentLevel = 4;
        foreach ((int level, string word) in new[] { (4, "Normal"), (5, "Extreme"), (-2, "Impossible") })
        {
            State.activeLevel = level;
            Open("LevelMenu");
            Assert.Equal(word, Text("Difficulty"));
        }
        State.activeLevel = 4;
        Open("LevelMenu");
        Assert.Equal(("12", "125", "Naginata"), (Text("RewardGold"), Text("RewardSilver"), Text("RewardWeapon")));
    }

    [Fact]
    public void WonLevelPaysAndRaisesProgressLostLevelPaysNothing()
    {
        string folder = Start("Home");
        Save.currentLevel = 1;
        int gold = State.gold, silver = State.silver;
        Play(2);
        Win();
        Assert.Equal((2, gold + 30, silver + 300), (Save.currentLevel, State.gold, State.silver));
        Assert.True(Save.GetWeaponSave(1).Owned);
        Assert.Equal(("30", "300", "Wakizashi"), (Text("EarnedGold"), Text("EarnedSilver"), Text("EarnedWeapon")));
        Assert.Equal(gold.ToString(), Text("TotalGold"));
        Player.Wait(1.1f);
        Assert.Equal((State.gold + "", State.silver + ""), (Text("TotalGold"), Text("TotalSilver")));

        gold = State.gold;
        Play(3);
        GameControl.Instance.p1Ninja.TakeDamage(10000);
        Player.Frame();
        Assert.NotNull(GameObject.Find("LossCard(Clone)"));
        Assert.Null(GameObject.Find("Earnings(Clone)"));
        Assert.Equal("All night of training, wasted.", Text("Line"));
        Assert.Equal((2, gold), (Save.currentLevel, State.gold));

        Play(-1);
        Win();
        Start("Home", folder);
        Assert.Equal((2, -1, gold + 80), (Save.currentLevel, Save.currentHardcoreLevel, State.gold));
        Assert.True(Save.GetWeaponSave(1).Owned);
    }

    [Fact]
    public void RetryOfAClearedLevelPaysAQuarter()
    {
        Start("Home");
        int gold = State.gold;
        Play(1);
        Win();
        Assert.Equal((1, gold + 20), (Save.currentLevel, State.gold));
        Player.Command("click Retry");
        Assert.Equal((5, 50), (State.gameOverPackage.gold, State.gameOverPackage.silver));
        Win();
        Assert.Equal((1, gold + 25), (Save.currentLevel, State.gold));
    }

    [Fact]
    public void WonLevelWithACutscenePlaysItBeforeHome()
    {
        Start("Home");
        LevelMetadataManager.LevelMetadata meta = LevelMetadataManager.Instance.GetMetadata(1);
        meta.hasCutscene = true;
        meta.cutsceneName = "EclipseCutscene";
        Play(1);
        Win();
        Player.Command("click Continue");
        Assert.Equal("EclipseCutscene", SceneManager.GetActiveScene().name);
        Image top = GameObject.Find("TopImage").GetComponent<Image>();
        Assert.Equal("Eclipse falls", top.sprite.name);
        Player.Wait(5.1f);
        Assert.Equal("Dawn breaks", top.sprite.name);
        Player.Command("click Home");
        Assert.Equal("Home", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void ArmouryEquipsOwnedItemsAndRefusesLockedOnes()
    {
        string folder = Start("Home");
        Save.GetWeaponSave(2).level = 1;
        Save.GetSuitSave(2).owned = true;
        Open("Armoury");
        Player.Command("click Weapon2");
        Player.Command("click Suit2");
        Assert.Equal(("Katana", "Azure"), (Text("WeaponName"), Text("SuitName")));

        WeaponDisplay weapon = GameObject.Find("Weapon0").GetComponent<WeaponDisplay>();
        weapon.SetWeapon(WeaponManager.Instance.GetWeapon(4));
        SuitDisplay suit = GameObject.Find("Suit0").GetComponent<SuitDisplay>();
        suit.SetSuit(SuitManager.Instance.GetSuit(3));
        Player.Command("click Weapon0");
        Player.Command("click Suit0");
        Assert.True(weapon.switchFailed.isPlaying && suit.switchFailed.isPlaying);

        Start("Armoury", folder);
        Assert.Equal((2, 2), (State.equippedWeaponID, State.equippedSuitID));
        Assert.Equal(("Katana", "Azure"), (Text("WeaponName"), Text("SuitName")));
    }

    [Fact]
    public void UpgradeSpendsSilverUpToMaxAndSendsShortPlayersToTheShop()
    {
        Start("Armoury");
        Assert.Equal(("500", "Level 1    100% damage"), (Text("UpgradeCost"), Text("UpgradeLevel")));
        Player.Command("click Upgrade");
        Assert.Equal((500, 2), (State.silver, Save.GetWeaponSave(0).level));
        Assert.Equal(("1500", "Level 2    115% damage", "500", "2"), (Text("UpgradeCost"), Text("UpgradeLevel"), Text("Silver"), Text("Level")));
        Player.Command("click Upgrade");
        Assert.Equal(("IAPsMenu", 500, 2), (SceneManager.GetActiveScene().name, State.silver, Save.GetWeaponSave(0).level));

        Save.GetWeaponSave(0).level = WeaponManager.maxLevel;
        Open("Armoury");
        Assert.Equal("Max", Text("UpgradeCost"));
        Player.Command("click Upgrade");
        Assert.Equal(500, State.silver);
    }
}
