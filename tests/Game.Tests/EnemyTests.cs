/*
 * Covers the enemy side: shooting an enemy dead and collecting its drop, each enemy type's shot,
 * sound and distance, explosion damage chosen by name, and the size and kinds of each room's wave.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class EnemyTests : Play
{
    [Fact]
    public void AnEnemyShotToZeroHpDiesDropsTwoBitsAndAddsFury()
    {
        Load("SampleScene");
        Find<EnemyBehavior>("TutorialEnemy")._wait = 10;
        Aim(0, 2);
        for (int shot = 0; shot < 5; shot++)
        {
            // Releasing between holds makes each hold a fresh press, and the pistol fires once per
            // press, so five shots of 2 take all of the tutorial enemy's 10 hp.
            Hold(KeyCode.Mouse0, 11);
        }
        Frames(30);
        Assert.Null(GameObject.Find("TutorialEnemy"));
        Assert.Equal(2, All("Bit(Clone)").Length);
        Assert.Equal(5, Player._currentFury);
        Assert.Contains("EnemyDeath 0.01", Sounds());

        // The 70-frame walk passes over the two dropped bits, so a total that starts at none
        // becomes 2.
        Hold(KeyCode.W, 70);
        Assert.Empty(All("Bit(Clone)"));
        Assert.Equal(2, PlayerPrefs.GetFloat("bits"));
    }

    [Theory]
    [InlineData(1, "EnemyRocket(Clone)", "SMG 0.05", 6.5f)]
    [InlineData(2, "EnemyBullet(Clone)", "SMG 0.05", 4)]
    [InlineData(3, "EnemyBullet(Clone)", "Pistol 0.05", 6.5f)]
    public void EachEnemyTypeFiresItsShotAndKeepsItsRange(int id, string shot, string sound, float distance)
    {
        Load("SampleScene");
        Find<EnemyBehavior>("TutorialEnemy")._enemyID = id;
        Frames(200);
        Assert.NotEmpty(All(shot));
        Assert.Contains(sound, Sounds());
        // The distance is compared to zero decimals, so after 200 frames the enemy must have
        // settled at roughly 6.5 or 4 units from the player.
        Assert.Equal(distance, Vector2.Distance(Player.transform.position, GameObject.Find("TutorialEnemy").transform.position), 0);
    }

    [Fact]
    public void EnemyBulletsHurtThePlayer()
    {
        Load("SampleScene");
        Find<EnemyBehavior>("TutorialEnemy")._enemyID = 2;
        Frames(400);
        Assert.True(Player._hp < 100);
        Assert.Contains("PlayerDamage 0.05", Sounds());
    }

    /// <summary>
    /// An explosion spawned on the enemy at (0, 2) hits it once within two frames. The name sets
    /// the amount, so BoomDamage deals 10 where Boom deals 5, and EnemyBoom deals 0.
    /// </summary>
    [Theory]
    [InlineData("SmallBoom", "SmallBoom(Clone)", 4)]
    [InlineData("Boom", "Boom(Clone)", 5)]
    [InlineData("Boom+", "Boom+(Clone)", 5)]
    [InlineData("BigBoom", "BigBoom(Clone)", 5)]
    [InlineData("Boom", "BoomDamage", 10)]
    [InlineData("Burst", "Burst(Clone)", 3)]
    [InlineData("EnemyBoom", "EnemyBoom(Clone)", 0)]
    public void EnemyHealthTakesTheDamageItsTableGivesByNameOnceAnExplosion(string prefab, string name, float damage)
    {
        Load("SampleScene");
        Find<EnemyBehavior>("TutorialEnemy")._wait = 10;
        Find<EnemyHealth>("TutorialEnemy")._hp = 20;
        Spawn(prefab, new Vector3(0, 2, 0)).name = name;
        Frames(2);
        Assert.Equal(20 - damage, Find<EnemyHealth>("TutorialEnemy")._hp, 3);
    }

    /// <summary>
    /// The rows give the wave of the room after each level: 4 enemies of kinds 0–1 after level 0, 7
    /// of kinds 0–3 after level 5, and 10 after level 10.
    /// </summary>
    [Theory]
    [InlineData(0, 4, 2)]
    [InlineData(5, 7, 4)]
    [InlineData(10, 10, 4)]
    public void EachRoomBringsItsWave(int level, int enemies, int kinds)
    {
        Load("SampleScene");
        Level._currentLevel = level;
        TakeExit();
        EnemyBehavior[] wave = All("Enemy(Clone)").Select(e => e.GetComponent<EnemyBehavior>()).ToArray();
        Assert.Equal(enemies, wave.Length);
        Assert.All(wave, e => Assert.InRange(e._enemyID, 0, kinds - 1));
        Assert.NotNull(GameObject.FindGameObjectWithTag("Layout"));
    }
}
