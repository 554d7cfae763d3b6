/*
 * Exercises the special attack fired with Space once fury reaches 100. Player._space picks the big
 * bomb, shield, revolving orbs, black hole or bounce shot, and flags such as _goliath,
 * _shieldPlus, _firePower, _damagingBH and _massive change it. Each test loads the sample scene,
 * aims with Aim(0, 2) where it needs to hit the tutorial enemy, and fills fury. It then reads the
 * result from spawned objects, the enemy's hp and Sounds().
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class UltimateTests : Play
{
    [Fact]
    public void SpaceWithFullFuryThrowsTheBigBombAndEmptiesFury()
    {
        Load("SampleScene");
        Aim(0, 2);
        // Fury starts below 100, so this press spawns nothing. The press after fury is set to 100
        // does.
        Hold(KeyCode.Space, 1);
        Assert.Empty(All("BigBomb(Clone)"));
        Player._currentFury = 100;
        Hold(KeyCode.Space, 1);
        Assert.Single(All("BigBomb(Clone)"));
        // The cast empties fury and plays only UltCast, which Sounds() lists with its number.
        Assert.Equal(0, Player._currentFury);
        Assert.Equal(new[] { "UltCast 0.01" }, Sounds());
        Frames(40);
        Assert.Empty(All("BigBomb(Clone)"));
        Assert.Single(All("BigBoom(Clone)"));
        // The enemy starts at 10 hp, as the non-damaging black hole row shows, and the blast takes
        // 5.
        Assert.Equal(10 - 5, Find<EnemyHealth>("TutorialEnemy")._hp);
    }

    [Fact]
    public void WithGoliathTheBigBombLeavesAGoliathBlast()
    {
        Load("SampleScene");
        Player._goliath = true;
        Player._currentFury = 100;
        Aim(0, 2);
        Hold(KeyCode.Space, 1);
        Frames(40);
        Assert.Single(All("GoliathBlast"));
        Assert.Empty(All("BigBoom(Clone)"));
        // Goliath swaps BigBoom for GoliathBlast but keeps the same 5 damage.
        Assert.Equal(10 - 5, Find<EnemyHealth>("TutorialEnemy")._hp);
    }

    [Theory]
    [InlineData(false, 3)]
    [InlineData(true, 5)]
    public void TheShieldTakesItsHitsInsteadOfHpAndTheBreakHidesIt(bool shieldPlus, int hits)
    {
        Load("SampleScene");
        Player._space = "shield";
        Player._shieldPlus = shieldPlus;
        Player._currentFury = 100;
        Hold(KeyCode.Space, 1);
        Assert.NotNull(GameObject.Find("Shield"));
        // The shield must still exist before every shot and be gone after the last. So it absorbs
        // exactly 3 hits, or 5 with _shieldPlus, while hp stays 100.
        for (int i = 0; i < hits; i++)
        {
            Assert.NotNull(GameObject.Find("Shield"));
            Spawn("EnemyBullet", Player.transform.position);
            Frames(20);
        }
        Assert.Null(GameObject.Find("Shield"));
        Assert.Equal(100, Player._hp);
        // The breaking hit does not play ShieldHit4, so only hits - 1 of those sounds are counted.
        Assert.Equal(hits - 1, Sounds().Count(s => s == "ShieldHit4 0.05"));
        // Skip(1) then Single means exactly two ShieldParticle clones exist at the end.
        Assert.Single(All("ShieldParticle(Clone)").Skip(1));
    }

    [Theory]
    [InlineData(false, 2)]
    [InlineData(true, 4)]
    public void RevolvingOrbsFollowThePlayerWithTheSecondPairOnlyWithFirePower(bool firePower, int orbs)
    {
        Load("SampleScene");
        Player._space = "rof";
        Player._firePower = firePower;
        Player._currentFury = 100;
        Hold(KeyCode.Space, 1);
        Hold(KeyCode.D, 10);
        Assert.Equal(orbs, All("Orb").Length);
        // After ten frames moving right, the orbs' parent sits exactly on the player, so it
        // follows rather than staying where it was cast.
        Assert.Equal(Player.transform.position, All("RevolvingShield(Clone)").Single().transform.position);
    }

    [Theory]
    [InlineData(false, 10f)]
    [InlineData(true, 8.95f)]
    public void TheBlackHoleDrawsTheEnemyAndWithDamagingBHPulsesDamage(bool damaging, float hp)
    {
        Load("SampleScene");
        Player._space = "blackhole";
        Player._damagingBH = damaging;
        Player._currentFury = 100;
        Aim(0, 2);
        Hold(KeyCode.Space, 1);
        Frames(90);
        Vector3 hole = All("Suck(Clone)").Single().transform.position;
        // Vector3 values convert to Vector2 here, so only x and y are compared, with z ignored.
        Assert.True(Vector2.Distance(hole, Find<EnemyBehavior>("TutorialEnemy").transform.position) < 0.01f);
        // Compared to three decimal places because the pulses add up in float, so 8.95 is not
        // reached exactly.
        Assert.Equal(hp, Find<EnemyHealth>("TutorialEnemy")._hp, 3);
    }

    [Theory]
    [InlineData(0, "TutorialEnemy")]
    [InlineData(4, "Boss(Clone)")]
    public void AFieldBehindAMovingEnemyOrBossDrawsItIn(int level, string name)
    {
        Load("SampleScene");
        Level._currentLevel = level;
        // Level 4 plus TakeExit leads into a room whose boss is checked. At level 0 the tutorial
        // enemy is set moving by clearing _wait.
        if (level > 0)
        {
            TakeExit();
        }
        else
        {
            Find<EnemyBehavior>(name)._wait = 0;
            Frames(20);
        }
        GameObject enemy = GameObject.Find(name);
        // The field is placed 2 units opposite the enemy's up direction. After 150 frames the
        // enemy must stand within 0.01 of it.
        Vector3 hole = Spawn("Suck", enemy.transform.position + enemy.transform.up * -2).transform.position;
        Frames(150);
        Assert.True(Vector2.Distance(hole, enemy.transform.position) < 0.01f);
    }

    [Fact]
    public void EachMassiveBlackHoleSpawnsAFieldOfTheSameLargerSize()
    {
        Load("SampleScene");
        Player._space = "blackhole";
        Player._massive = true;
        Aim(0, 2);
        float[] sizes = new float[2];
        for (int i = 0; i < 2; i++)
        {
            Player._currentFury = 100;
            Hold(KeyCode.Space, 1);
            Frames(60);
            // Single fails if the previous field were still present, so the 100 frames below must
            // let each field expire before the next cast.
            sizes[i] = All("Suck(Clone)").Single().transform.localScale.x;
            Frames(100);
        }
        // Both casts give 1.2, so a second massive hole does not grow on the first.
        Assert.Equal(new[] { 1.2f, 1.2f }, sizes);
    }

    [Fact]
    public void TheBounceShotHurtsTheEnemyAndFliesOn()
    {
        Load("SampleScene");
        Player._space = "bounce";
        Player._currentFury = 100;
        Aim(0, 2);
        Hold(KeyCode.Space, 1);
        Frames(60);
        Assert.Equal(10 - 5, Find<EnemyHealth>("TutorialEnemy")._hp);
        // The shot has already done its 5 damage and is still the only bounce shot alive, so it
        // was not destroyed by the hit.
        Assert.Single(All("BounceShot(Clone)"));
    }
}
