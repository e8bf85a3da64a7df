using System.IO;
using System.Linq;
using Example;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class BossTests
{
    // A duel in the Dojo against an idle player 2.
    static GameControl Dojo()
    {
        TestGame.Start();
        GameState.Instance.p2Controller = typeof(EmptyController);
        TestGame.Open("Dojo");
        return GameControl.Instance;
    }

    // One of the spawner's crates, dropped onto a ninja from the given height above it.
    static GameObject Drop(string kind, Ninja ninja, float height = 1.5f)
    {
        Crate crate = GameObject.Find("CrateSpawner").GetComponent<CrateSpawner>().crates.First(c => c.name == kind);
        return Object.Instantiate(crate, ninja.transform.position + Vector3.up * height, Quaternion.identity).gameObject;
    }

    // Level 45 from its briefing, as the next level to clear.
    static GameControl Level45()
    {
        TestGame.Start();
        GameState.Instance.activeLevel = 45;
        SaveGame.Instance.currentLevel = 44;
        SceneManager.LoadScene("LevelMenu");
        Player.Frame();
        Player.Command("click Go");
        Player.Command("click Go");
        return GameControl.Instance;
    }

    static Eclipse Switch(GameControl gc)
    {
        gc.p2Ninja.TakeDamage(1000);
        for (int i = 0; i < 600 && !(gc.p2Ninja is Eclipse); i++)
            Player.Frame();
        return (Eclipse)gc.p2Ninja;
    }

    [Theory]
    [InlineData("AttackCrate", "AttackBoost")]
    [InlineData("DefenceCrate", "DefenceBoost")]
    [InlineData("SpeedCrate", "SpeedBoost")]
    public void BoostCrateIsLeftAloneUntilTheBoostWearsOff(string kind, string boost)
    {
        Ninja ninja = Dojo().p1Ninja;
        GameObject first = Drop(kind, ninja);
        Player.Wait(1.5f);
        Assert.True(first == null);
        Assert.Contains(ninja.transform.Cast<Transform>(), child => child.name == boost + "(Clone)");
        GameObject second = Drop(kind, ninja);
        Player.Wait(1.5f);
        Assert.True(second != null);
        Player.Wait(6);
        Assert.DoesNotContain(ninja.transform.Cast<Transform>(), child => child.name == boost + "(Clone)");
        GameObject third = Drop(kind, ninja);
        Player.Wait(1.5f);
        Assert.True(third == null);
    }

    [Fact]
    public void AttackCrateDoublesTheBladesHits()
    {
        GameControl gc = Dojo();
        Drop("AttackCrate", gc.p1Ninja);
        Player.Wait(1.5f);
        // Player 1 stands behind player 2 with the blade in its back.
        gc.p2Ninja.transform.rotation = Quaternion.identity;
        gc.p1Ninja.transform.position = gc.p2Ninja.transform.position + Vector3.left * 1.2f;
        float health = gc.p2Ninja.health;
        Player.Wait(0.1f);
        Assert.Equal(health - 20, gc.p2Ninja.health, 3);
    }

    [Fact]
    public void HealthCrateHealsAtOnceUpToFullHealth()
    {
        Ninja ninja = Dojo().p1Ninja;
        ninja.health = ninja.maxHealth - 5;
        Drop("HealthCrate", ninja);
        Player.Wait(1.5f);
        Assert.Equal(ninja.maxHealth, ninja.health);
    }

    [Fact]
    public void SpeedCrateQuickensRunningDefenceCrateHalvesDamage()
    {
        Ninja ninja = Dojo().p1Ninja;
        float Run()
        {
            float x = ninja.transform.position.x;
            Player.Command("press P1Right");
            Player.Wait(0.25f);
            Player.Command("release P1Right");
            return ninja.transform.position.x - x;
        }
        Player.Wait(0.5f);
        float normal = Run();
        Drop("SpeedCrate", ninja);
        Player.Wait(1.5f);
        Assert.Equal(1.25f * normal, Run(), 3);

        Drop("DefenceCrate", ninja);
        Player.Wait(1.5f);
        float health = ninja.health;
        ninja.TakeDamage(10);
        Assert.Equal(health - 5, ninja.health, 3);
    }

    [Fact]
    public void SpawnerDropsCratesBetweenTheFightersAndTheCameraFollowsThem()
    {
        GameControl gc = Dojo();
        Player.Wait(18);
        GameObject crate = gc.ct.objectsToTrack.Last();
        Assert.NotNull(crate.GetComponent<Crate>());
        Assert.Equal(0, crate.transform.position.x, 3);
        Player.Wait(10);
        Assert.DoesNotContain(crate, gc.ct.objectsToTrack);
    }

    [Fact]
    public void BombLitByATouchExplodesAfterItsFuseHurtingThoseInTheBlast()
    {
        GameControl gc = Dojo();
        float p1 = gc.p1Ninja.health, p2 = gc.p2Ninja.health;
        // Lands on player 1 after about 2.3 s; lit when dropped, it would have gone off at 2.5 s.
        GameObject bomb = Drop("BombCrate", gc.p1Ninja, 3);
        Player.Wait(4);
        Assert.True(bomb != null);
        Assert.StartsWith("Bomb ", bomb.GetComponent<SpriteRenderer>().sprite.name);
        Player.Wait(1);
        Assert.True(bomb == null);
        Assert.Contains(GameObject.Find("Explosion(Clone)"), gc.ct.objectsToTrack);
        Assert.Equal(p1 - 15, gc.p1Ninja.health);
        Assert.Equal(p2, gc.p2Ninja.health);
        Player.Wait(1);
        Assert.Null(GameObject.Find("Explosion(Clone)"));
    }

    [Fact]
    public void Level45EnemyGivesWayToEclipseWhoFightsOn()
    {
        GameControl gc = Level45();
        Ninja enemy = gc.p2Ninja;
        Assert.Equal("EclipseArena", SceneManager.GetActiveScene().name);
        enemy.TakeDamage(1000);
        Player.Wait(1);
        Assert.True(gc.ct.eclipseCamera);
        Assert.Same(enemy, gc.p2Ninja);
        Assert.Equal(1, Time.timeScale);
        Player.Wait(3);
        Eclipse eclipse = Assert.IsType<Eclipse>(gc.p2Ninja);
        Assert.True(enemy == null);
        Assert.False(gc.ct.eclipseCamera);
        Assert.Null(GameObject.Find("EclipseBackground"));
        Assert.Equal(Vector3.one, eclipse.transform.localScale);
        Assert.Same(eclipse.gameObject, gc.p1Ninja.otherNinja);
        Assert.Contains(eclipse.gameObject, gc.ct.objectsToTrack);
        float health = gc.p1Ninja.health;
        Player.Wait(5);
        Assert.True(gc.p1Ninja.health < health);
    }

    [Theory]
    [InlineData(0)]
    [InlineData(1)]
    [InlineData(2)]
    [InlineData(3)]
    public void EachOfEclipsesMovesHurtsThePlayer(int index)
    {
        GameControl gc = Level45();
        Eclipse eclipse = Switch(gc);
        // Kept out of its own loop, the boss makes only the move under test, until its end
        // begins the next move (and the face changes).
        eclipse.enabled = false;
        Eclipse.Move move = new Eclipse.Move[] { eclipse.spawnShadowNinja, eclipse.summonSword, eclipse.summonSkyBeam, eclipse.spawnLaser }[index];
        move.BeginMove();
        Sprite face = eclipse.bodyTex[0];
        float health = gc.p1Ninja.health;
        for (int i = 0; i < 600 && gc.p1Ninja.health == health; i++)
        {
            if (eclipse.bodyTex[0] == face)
                move.UpdateMove();
            Player.Frame();
        }
        Assert.True(gc.p1Ninja.health < health);
    }

    [Fact]
    public void EclipseBeatenByAJumpingBladeWinsLevel45()
    {
        GameControl gc = Level45();
        Eclipse eclipse = Switch(gc);
        eclipse.health = 5;
        // Player 1 runs at the boss and jumps under it, the blade turning up.
        Player.Command("press P1Right");
        for (int i = 0; i < 300 && gc.p1Ninja.transform.position.x < -3.5f; i++)
            Player.Frame();
        Player.Command("press P1Left");
        Player.Wait(1.5f);
        Assert.Equal(0, eclipse.health);
        Assert.True(GameState.Instance.gameOverPackage.won);
        Assert.Equal(45, SaveGame.Instance.currentLevel);
        Assert.NotNull(GameObject.Find(GameState.Instance.gameOverPackage.winObjectToSpawn.name + "(Clone)"));
    }
}
