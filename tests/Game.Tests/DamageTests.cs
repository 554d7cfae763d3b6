/*
 * Covers what hurts the player: bullets and explosions spawned onto it, with damage chosen by the
 * spawned object's name, the short cover after a hit, death at zero hp, spikes with and without
 * the shield, and the 999 cap on bits.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class DamageTests : Play
{
    [Fact]
    public void AHitCostsHpThenCoversThePlayerForAMomentAndAtZeroHpTheRunIsLost()
    {
        Load("SampleScene");
        Find<EnemyBehavior>("TutorialEnemy")._wait = 100;
        Spawn("EnemyBullet", Player.transform.position);
        Frames(2);
        Assert.Equal(95, Player._hp);
        Assert.False(Level._noDamage);
        // A hit straight after the first is absorbed by the cover. After 15 frames the cover has
        // lapsed and the third hit lands, so only two damage triggers fire.
        Spawn("EnemyBullet", Player.transform.position);
        Frames(2);
        Assert.Equal(95, Player._hp);
        Frames(15);
        Spawn("EnemyBullet", Player.transform.position);
        Frames(2);
        Assert.Equal(90, Player._hp);
        Assert.Equal(new[] { "_tookDamage", "_tookDamage" }, Find<Animator>("PlayerCharacter").Triggers);

        // With hp at the 5 a bullet deals, the next hit reaches zero: the player object is gone,
        // the run is lost and one death particle spawns.
        Player._hp = 5;
        Frames(15);
        Spawn("EnemyBullet", Player.transform.position);
        Frames(3);
        Assert.Null(GameObject.Find("PlayerCharacter"));
        Assert.True(Level._loss);
        Assert.Single(All("DeathParticle(Clone)"));
    }

    /// <summary>
    /// Damage follows the object's name, not its prefab: a Boom renamed BoomDamage deals 30 instead
    /// of 20, and with _blasProc set the BigBoom and GoliathBlast names deal nothing.
    /// </summary>
    [Theory]
    [InlineData("EnemyBullet", "EnemyBullet(Clone)", false, 5)]
    [InlineData("EnemyBoom", "EnemyBoom(Clone)", false, 10)]
    [InlineData("BossBurst", "BossBurst(Clone)", false, 10)]
    [InlineData("SmallBoom", "SmallBoom(Clone)", false, 5)]
    [InlineData("Boom", "Boom(Clone)", false, 20)]
    [InlineData("Boom+", "Boom+(Clone)", false, 20)]
    [InlineData("Boom", "BoomDamage", false, 30)]
    [InlineData("BigBoom", "BigBoom(Clone)", false, 30)]
    [InlineData("BigBoom", "BigBoom(Clone)", true, 0)]
    [InlineData("BigBoom", "GoliathBlast", false, 30)]
    [InlineData("BigBoom", "GoliathBlast", true, 0)]
    [InlineData("Enemy", "Enemy(Clone)", false, 5)]
    public void ThePlayerTakesTheDamageItsTableGivesByName(string prefab, string name, bool blasphemy, float damage)
    {
        Load("SampleScene");
        Player._blasProc = blasphemy;
        Spawn(prefab, Player.transform.position).name = name;
        Frames(2);
        Assert.Equal(100 - damage, Player._hp);
    }

    /// <summary>
    /// Without the shield, hp drops to 95 and _shieldHp stays -1. With the shield up, hp still
    /// drops to 95 and _shieldHp reads 3. Adding _trapShield keeps hp at 100 and takes the shield
    /// down to 2.
    /// </summary>
    [Theory]
    [InlineData(false, false, 95, -1)]
    [InlineData(true, false, 95, 3)]
    [InlineData(true, true, 100, 2)]
    public void SpikesHurtOrWithTrapShieldHitTheShield(bool shield, bool trapShield, float hp, float shieldHp)
    {
        Load("SampleScene");
        Host.SceneObjects.Single(o => o.name == "H4").SetActive(true);
        Player._space = "shield";
        Player._trapShield = trapShield;
        Player._currentFury = shield ? 100 : 0;
        Hold(KeyCode.Space, 1);
        Hold(KeyCode.W, 20);
        Assert.Equal(hp, Player._hp);
        Assert.Equal(shieldHp, Player._shieldHp);
    }

    [Fact]
    public void SpikesGoOnceNoEnemyIsLeft()
    {
        Load("SampleScene");
        GameObject spikes = Host.SceneObjects.Single(o => o.name == "H4");
        spikes.SetActive(true);
        Find<EnemyHealth>("TutorialEnemy")._hp = 0;
        Frames(3);
        Assert.False(spikes.GetComponentInChildren<SpriteRenderer>().enabled);
        Hold(KeyCode.W, 20);
        Assert.Equal(100, Player._hp);
    }

    [Fact]
    public void BitsStopRisingAt999()
    {
        PlayerPrefs.SetFloat("bits", 999);
        Load("SampleScene");
        Spawn("Bit", Player.transform.position);
        Frames(2);
        // Even at the cap the bit is picked up and removed and its sound still plays, but the
        // total stays at 999.
        Assert.Empty(All("Bit(Clone)"));
        Assert.Equal(999, PlayerPrefs.GetFloat("bits"));
        Assert.Equal(new[] { "Currency 0.01" }, Sounds());
    }
}
