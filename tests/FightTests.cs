/*
 * Plays custom duels end to end by sending text commands to Player and then checking GameState,
 * GameControl, the save and objects in the scene. Each test starts a fresh save on the CustomDuel
 * scene through Menu. It sets the fight up either by clicking menu buttons or by writing menu and
 * GameState fields directly, then clicks Go and reads both ninjas from the GameControl singleton.
 * The appearance of a Retry object marks the end of a fight, and the waiting loops stop on it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Example;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;
using Ctl = SelectMenuControl.ControllerType;

public class FightTests
{
    /// <summary>
    /// Uses a new temporary save folder each time, so every test sees fresh-save gold, suits and
    /// levels.
    /// </summary>
    static SelectMenuControl Menu()
    {
        TestGame.Start("CustomDuel");
        return SelectMenuControl.Instance;
    }

    static GameControl Go()
    {
        Player.Command("click Go");
        return GameControl.Instance;
    }

    // Player 2 stands still.
    static GameControl GoAgainstIdle(SelectMenuControl menu)
    {
        menu.p2Controller = Ctl.noPref;
        GameState.Instance.p2Controller = typeof(EmptyController);
        return Go();
    }

    /// <summary>
    /// Find returns null until an object named Retry exists, so this stays false for as long as the
    /// fight runs.
    /// </summary>
    static bool Over => GameObject.Find("Retry") != null;

    // Player 1 holds the button toward player 2 until the fight ends or time runs out.
    static void Chase(GameControl gc, float seconds)
    {
        // Six steps per requested second, each waiting 8/60 s, so the waits total 0.8 of the
        // seconds asked for: Chase(gc, 60) makes at most 360 steps (48 s), and Chase(gc, 0.2f)
        // makes two (16/60 s).
        for (int i = 0; i < seconds * 6 && !Over; i++)
        {
            // Sides are checked again on each step, so player 1 turns back after running past
            // player 2.
            bool right = gc.p2Ninja.transform.position.x > gc.p1Ninja.transform.position.x;
            // The opposite key is released before the other is pressed, so only one direction is
            // ever held.
            Player.Command("release " + (right ? "P1Left" : "P1Right"));
            Player.Command("press " + (right ? "P1Right" : "P1Left"));
            Player.Wait(8 / 60f);
        }
    }

    [Theory]
    [InlineData("P2BasicAI", typeof(BaseAIController))]
    [InlineData("P2Player", typeof(P2NinjaController))]
    public void DuelFromMenuPlaysToAWin(string controllerButton, Type controller)
    {
        SelectMenuControl menu = Menu();
        Player.Command("click " + controllerButton);
        Player.Command("click P2RandomAnySuit");
        Player.Command("click P2RandomAnyWeapon");
        Player.Command("set Health 10");
        // Both values are read before the fight, so the end check can expect exactly their sum.
        int gold = GameState.Instance.gold, payout = menu.GetGold();
        GameControl gc = Go();

        // IsType needs the exact controller class, not a subclass.
        Assert.IsType(controller, gc.p2Ninja.GetComponent<NinjaController>());
        Assert.NotEqual(GameState.Instance.p1SuitId, GameState.Instance.p2SuitId);
        // Both the suit image and the weapon length come from the managers for the randomly chosen
        // ids, so they show the random picks reached the ninja.
        Assert.Equal(SuitManager.Instance.GetSuit(GameState.Instance.p2SuitId).Image, gc.p2Ninja.bodyTex[0]);
        Assert.Equal(WeaponManager.Instance.GetWeapon(GameState.Instance.p2WeaponId).length,
            gc.p2Ninja.weaponDataScript.weaponScripts[0].length);
        float p2Start = gc.p2Ninja.transform.position.x;
        Player.Command("press P2Right");
        Chase(gc, 60);
        // P2Right stays held, but only a human P2NinjaController should carry player 2 more than 2
        // units right; for P2BasicAI the expected result is false.
        Assert.Equal(controller == typeof(P2NinjaController), gc.p2Ninja.transform.position.x > p2Start + 2);
        Assert.True(GameState.Instance.gameOverPackage.won);
        Assert.NotNull(GameObject.Find("WinPanel(Clone)"));
        Assert.Equal(gold + payout, GameState.Instance.gold);
        // The stored gold is checked at once, but the on-screen Gold text only after a 2 second
        // wait.
        Player.Wait(2);
        Assert.Equal((gold + payout).ToString(), GameObject.Find("Gold").GetComponent<Text>().text);
        Player.Command("click Home");
        Assert.Equal("Home", SceneManager.GetActiveScene().name);
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void FreshSaveRandomOwnedSuitDuelStartsInTheOnlySuit()
    {
        Menu();
        Player.Command("click P2RandomOwnedSuit");
        Go();
        // A fresh save owns only one suit, so a random owned suit for player 2 must be player 1's.
        Assert.Equal(GameState.Instance.p1SuitId, GameState.Instance.p2SuitId);
        Assert.Contains(SceneManager.GetActiveScene().name, new[] { "Dojo", "Rooftop" });
    }

    [Fact]
    public void AIBeatsAnIdlePlayerAndRetryReplaysTheDuel()
    {
        SelectMenuControl menu = Menu();
        Player.Command("click P2BasicAI");
        // Player 1's health is lowered so the AI can finish within the 60 one-second waits below.
        menu.p1Health = 30;
        GameControl gc = Go();
        string arena = SceneManager.GetActiveScene().name;
        for (int i = 0; i < 60 && !Over; i++)
            Player.Wait(1);
        Assert.False(GameState.Instance.gameOverPackage.won);
        Assert.NotNull(GameObject.Find("LossPanel(Clone)"));
        Assert.Equal(0, gc.p1Ninja.health);

        Player.Command("click Retry");
        gc = GameControl.Instance;
        Assert.Equal(arena, SceneManager.GetActiveScene().name);
        // Retry must restore the menu health: 29.99 when both sides are rounded to three decimals,
        // so neither 0 nor exactly 30 passes.
        Assert.Equal(29.99f, gc.p1Ninja.health, 3);
        Assert.IsType<BaseAIController>(gc.p2Ninja.GetComponent<NinjaController>());
        Vector3 start = gc.p2Ninja.transform.position;
        Player.Wait(1);
        // Player 2's moving after one second shows the AI is active again in the new fight.
        Assert.NotEqual(start, gc.p2Ninja.transform.position);
    }

    [Theory]
    [InlineData(Ctl.aiAdvanced)]
    [InlineData(Ctl.noPref)]
    public void AIControllersDriveTheirNinjas(Ctl p1)
    {
        SelectMenuControl menu = Menu();
        menu.p1Controller = p1;
        // The menu choice changes between cases while the GameState type stays fixed; in both
        // cases player 1 must end up with some BaseAIController subclass.
        GameState.Instance.p1Controller = typeof(BasicAIController);
        GameControl gc = Go();
        Vector3 p1Start = gc.p1Ninja.transform.position, p2Start = gc.p2Ninja.transform.position;
        Player.Wait(3);
        Assert.IsAssignableFrom<BaseAIController>(gc.p1Ninja.GetComponent<NinjaController>());
        Assert.NotEqual(p1Start, gc.p1Ninja.transform.position);
        Assert.NotEqual(p2Start, gc.p2Ninja.transform.position);
    }

    [Fact]
    public void CombosBoostEachFollowingHit()
    {
        SelectMenuControl menu = Menu();
        Player.Command("set Health 800");
        GameControl gc = GoAgainstIdle(menu);
        // The first entry is the starting health, and each change is added; the loop stops after
        // three hits (four entries) or after 30 short chases.
        List<float> health = new List<float> { gc.p2Ninja.health };
        for (int i = 0; i < 30 && health.Count < 4; i++)
        {
            Chase(gc, 0.2f);
            if (gc.p2Ninja.health != health[health.Count - 1])
                health.Add(gc.p2Ninja.health);
        }
        // Weapon 0 deals 10: then 10 x 1.1 and 10 x 1.25 within the combo window.
        Assert.Equal(10, health[0] - health[1], 3);
        Assert.Equal(11, health[1] - health[2], 3);
        Assert.Equal(12.5f, health[2] - health[3], 3);
        // After three hits in a row the combo text reads 3x.
        Assert.Equal("3x", GameObject.Find("P1ComboText").GetComponent<Text>().text);
        Assert.NotNull(GameObject.Find("ComboDisplay(Clone)"));
    }

    [Fact]
    public void PauseStopsTheFightUntilResumeAndQuitGoesHome()
    {
        Menu();
        GameControl gc = Go();
        Player.Wait(1);
        Player.Command("click Pause");
        Vector3 p2 = gc.p2Ninja.transform.position;
        Player.Wait(1);
        Assert.Equal(0, Time.timeScale);
        Assert.Equal(p2, gc.p2Ninja.transform.position);
        Player.Command("click Resume");
        Assert.Equal(1, Time.timeScale);
        Assert.Null(GameObject.Find("PauseMenu(Clone)"));
        Player.Wait(0.5f);
        Assert.NotEqual(p2, gc.p2Ninja.transform.position);

        Player.Command("click Pause");
        Player.Command("click Quit");
        Assert.Equal("Home", SceneManager.GetActiveScene().name);
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void BladeRestingInANinjaHitsOnlyOnceItCanBeHurt()
    {
        GameControl gc = GoAgainstIdle(Menu());
        // Player 1 stands behind player 2 with the blade in its back.
        gc.p2Ninja.transform.rotation = Quaternion.identity;
        // With player 2 unrotated, player 1 stands 1.2 units to its left so the blade already
        // overlaps it.
        gc.p1Ninja.transform.position = gc.p2Ninja.transform.position + Vector3.left * 1.2f;
        float health = gc.p2Ninja.health;
        // Two frames are enough for the first 10 point hit to land and freeze player 2.
        Player.Frame();
        Player.Frame();
        Assert.Equal(health - 10, gc.p2Ninja.health, 3);
        Assert.True(gc.p2Ninja.Frozen);
        Player.Wait(0.7f);
        Assert.Equal(health - 10, gc.p2Ninja.health, 3);
        // At 0.7 s player 2 is no longer frozen but still protected, so the resting blade has not
        // hit again.
        Assert.True(gc.p2Ninja.FrozenOrInvincible && !gc.p2Ninja.Frozen);
        Player.Wait(0.2f);
        // The second hit lands 0.9 s in as a combo: 10 x 1.1 = 11, making 21 in total.
        Assert.Equal(health - 21, gc.p2Ninja.health, 3);
    }

    // Level 3 is not the next one on a fresh save.
    [Fact]
    public void WinUnlocksOnlyTheNextLevelAndPaysTheWeapon()
    {
        Menu();
        GameControl gc = Go();
        // Level and reward weapon are changed after Go, so the win is judged with these values.
        GameState.Instance.activeLevel = 3;
        GameState.Instance.gameOverPackage.weapon = 3;
        // Player 2 dies first; the later lethal damage to player 1 must not turn the win into a
        // loss.
        gc.p2Ninja.TakeDamage(1000);
        gc.p1Ninja.TakeDamage(1000);
        Assert.True(GameState.Instance.gameOverPackage.won);
        Assert.Null(GameObject.Find("LossPanel(Clone)"));
        Assert.Equal((0, 0), (SaveGame.Instance.currentLevel, SaveGame.Instance.currentHardcoreLevel));
        Assert.Equal(1, SaveGame.Instance.GetWeaponSave(3).level);
        // The level check is also made against save.json on disk, so the save must already be
        // written.
        Assert.Contains("\"currentLevel\":0", File.ReadAllText(Path.Combine(Application.persistentDataPath, "save.json")));
    }

}
