/*
 * Drives the player with held keys and the mouse through the Play helpers: walking and sprinting
 * on stamina, aiming, each weapon's shots, and the right-click skills. Results are checked in
 * positions, spawned objects, enemy hp and the logged sounds.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class PlayerTests : Play
{
    [Fact]
    public void WasdWalksShiftSprintsOnStaminaAndTheUpAxisFollowsTheMouse()
    {
        Load("SampleScene");
        Transform player = Player.transform;
        Hold(KeyCode.W, 11);
        Assert.Equal(-3.5f, player.position.y, 3);

        Host.Press(KeyCode.LeftShift);
        Hold(KeyCode.D, 11);
        Host.Release(KeyCode.LeftShift);
        // A sprint moves 0.14 a frame, and the 11-frame hold gives 10 moves, so x goes from 0 to
        // 1.4. Stamina drains 0.4 on each of the 11 frames and afterwards refills 0.06 a frame.
        Assert.Equal(1.4f, player.position.x, 3);
        Assert.Equal(100 - 11 * 0.4f, Player._stamina, 3);
        Frames(10);
        Assert.Equal(100 - 11 * 0.4f + 10 * 0.06f, Player._stamina, 3);

        Vector3 stand = player.position;
        // An offset of 3 by 4 from the player has length 5, so up becomes (0.6, 0.8).
        Aim(stand.x + 3, stand.y + 4);
        Frames(1);
        Assert.Equal(0.6f, player.up.x, 3);
        Assert.Equal(0.8f, player.up.y, 3);

        // With _levelChange set, the A key no longer moves the player, so x stays put.
        Find<Movement>("PlayerCharacter")._levelChange = true;
        Hold(KeyCode.A, 10);
        Assert.Equal(stand.x, player.position.x, 3);
    }

    [Fact]
    public void ASprintWithNoStaminaLeftWalks()
    {
        Load("SampleScene");
        Player._stamina = 0.2f;
        Host.Press(KeyCode.LeftShift);
        Hold(KeyCode.D, 11);
        // One sprint frame drains 0.4 from 0.2, leaving -0.2. The other nine moves are walks of
        // 0.1, so x ends at 0.14 + 0.9 = 1.04.
        Assert.Equal(-0.2f, Player._stamina, 3);
        Assert.Equal(0.14f + 9 * 0.1f, Player.transform.position.x, 3);
    }

    [Fact]
    public void APistolClickFiresOneBulletThatTakesItsDamageOffTheEnemy()
    {
        Load("SampleScene");
        EnemyHealth enemy = Find<EnemyHealth>("TutorialEnemy");
        Aim(0, 2);
        Host.Press(KeyCode.Mouse0);
        Frames(1);
        Assert.Single(All("PistolBullet(Clone)"));
        Frames(30);
        // The button is held for 31 frames, yet the pistol fires only once. Its shot plays the
        // Rifle clip, and the hit costs the enemy 2 of its 10 hp.
        Host.Release(KeyCode.Mouse0);
        Assert.Empty(All("PistolBullet(Clone)"));
        Assert.Equal(8, enemy._hp);
        Assert.Equal(new[] { "Rifle 0.05", "Hitmarker2 0.15" }, Sounds());
    }

    [Fact]
    public void ARifleFiresWhileHeldAtItsRate()
    {
        Load("SampleScene");
        Player._m1 = "rifle";
        // This aim points down and left, away from the enemy, so the shots fly into the wall;
        // holding for 50 frames gives 8 rifle sounds.
        Aim(-8, -4.5f);
        Hold(KeyCode.Mouse0, 50);
        Assert.Equal(8, Sounds().Count(s => s == "Rifle 0.05"));
    }

    [Fact]
    public void ABulletStopsAtAWall()
    {
        Load("SampleScene");
        Aim(-8, -4.5f);
        Hold(KeyCode.Mouse0, 1);
        Frames(80);
        Assert.Empty(All("PistolBullet(Clone)"));
        Assert.Contains("Hitmarker 0.15", Sounds());
    }

    [Fact]
    public void ABazookaRocketExplodesOnTheEnemy()
    {
        Load("SampleScene");
        Player._m1 = "bazooka";
        EnemyHealth enemy = Find<EnemyHealth>("TutorialEnemy");
        Aim(0, 2);
        Hold(KeyCode.Mouse0, 40);
        Assert.Single(All("SmallBoom(Clone)"));
        // 10 hp, less 2 for the rocket and 4 for its SmallBoom, the amount the enemy explosion
        // table gives a SmallBoom.
        Assert.Equal(10 - 2 - 4, enemy._hp);
    }

    [Theory]
    [InlineData("pistol", false, "PistolBullet(Clone)", 1)]
    [InlineData("rifle", false, "RifleBullet(Clone)", 1)]
    [InlineData("smg", false, "SmgBullet(Clone)", 1)]
    [InlineData("smg", true, "SmgBullet(Clone)", 3)]
    [InlineData("shotgun", false, "ShotgunShell(Clone)", 10)]
    [InlineData("bazooka", false, "BazookaRocket(Clone)", 1)]
    public void AClickFiresTheWeaponsShotsFromTheBarrel(string weapon, bool burst, string shot, int count)
    {
        Load("SampleScene");
        Player._m1 = weapon;
        Player._burstSmg = burst;
        Aim(-8, -4.5f);
        Hold(KeyCode.Mouse0, 1);
        Frames(6);
        GameObject[] shots = All(shot);
        Assert.Equal(count, shots.Length);
        Assert.All(shots, s => Assert.True(s.GetComponent<Rigidbody2D>().velocity.x < 0));
    }

    [Fact]
    public void ABombExplodesAfterItsTimerAndTheSkillWaitsForItsCooldown()
    {
        Load("SampleScene");
        Hold(KeyCode.Mouse1, 1);
        Assert.Single(All("Bomb(Clone)"));
        Hold(KeyCode.Mouse1, 1);
        Assert.Single(All("Bomb(Clone)"));
        // The second cast is refused while the skill is on cooldown. After 150 frames with no
        // blast, the next two frames set the bomb off, and 360 frames later the skill can be cast
        // again.
        Frames(148);
        Assert.Empty(All("Boom(Clone)"));
        Frames(2);
        Assert.Empty(All("Bomb(Clone)"));
        Assert.Single(All("Boom(Clone)"));
        Assert.Equal(new[] { "SkillCast 0.05", "Bomb 0.05" }, Sounds().Take(2));
        Frames(360);
        Hold(KeyCode.Mouse1, 1);
        Assert.Single(All("Bomb(Clone)"));
    }

    [Fact]
    public void AMissileHomesOnTheEnemyAndExplodes()
    {
        Load("SampleScene");
        Player._m2 = "missile";
        EnemyHealth enemy = Find<EnemyHealth>("TutorialEnemy");
        Find<EnemyBehavior>("TutorialEnemy")._wait = 10;
        // The aim is half a unit off the enemy, so the missile has to home in to hit it.
        Aim(0.5f, 2);
        Hold(KeyCode.Mouse1, 1);
        Frames(120);
        Assert.Empty(All("Missile(Clone)"));
        Assert.Equal(10 - 4, enemy._hp);
    }

    [Fact]
    public void HealAddsItsHp()
    {
        Load("SampleScene");
        Player._m2 = "heal";
        Hold(KeyCode.Mouse1, 1);
        Assert.Equal(110, Player._hp);
        Assert.Equal(new[] { "SkillCast 0.05", "Heal 0.05" }, Sounds());
    }

    [Fact]
    public void TheNetHurtsAndStunsTheEnemy()
    {
        Load("SampleScene");
        Player._m2 = "stun";
        Aim(0, 2);
        Hold(KeyCode.Mouse1, 1);
        Frames(25);
        Assert.Empty(All("Net(Clone)"));
        Assert.Equal(8, Find<EnemyHealth>("TutorialEnemy")._hp);
        // The net deals 2 damage and leaves the enemy's wait timer above 1.2, which is the stun.
        Assert.True(Find<EnemyBehavior>("TutorialEnemy")._wait > 1.2f);
    }

    [Fact]
    public void BurstPulsesFollowThePlayerHurtNearbyEnemiesAndEndWithTheirClip()
    {
        Load("SampleScene");
        Player._m2 = "burst";
        Find<EnemyBehavior>("TutorialEnemy")._wait = 10;
        Hold(KeyCode.W, 45);
        Hold(KeyCode.Mouse1, 1);
        Assert.Equal(Player.transform.position, All("Burst(Clone)").Single().transform.position);
        Frames(30);
        Assert.Empty(All("Burst(Clone)"));
        Assert.Equal(2, Sounds().Count(s => s == "Burst 0.01"));
        // 10 − 4 × 1.5 = 4: two pulses, matching the two Burst sounds, each dealing the 3 that the
        // explosion table gives a Burst.
        Assert.Equal(10 - 4 * 1.5f, Find<EnemyHealth>("TutorialEnemy")._hp, 3);
    }
}
