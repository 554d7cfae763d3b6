/*
 * Boss rooms reached from levels 4, 9 and 14 must each bring one boss with id 1, 2 or 3 and no
 * ordinary wave, and the last boss's death wins the run.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class BossTests : Play
{
    [Theory]
    [InlineData(4, 1)]
    [InlineData(9, 2)]
    [InlineData(14, 3)]
    public void BossRoomsBringTheirBossOnTheBossLayoutAttackingEveryFiveLessItsIdSeconds(int level, int id)
    {
        Load("SampleScene");
        Level._currentLevel = level;
        TakeExit();
        BossBehavor boss = All("Boss(Clone)").Single().GetComponent<BossBehavor>();
        Assert.Equal(id, boss._bossID);
        Assert.NotNull(GameObject.Find("H7"));
        Assert.Empty(All("Enemy(Clone)"));
        float cooldown = boss._shotcd;
        // One full period of 5 − id seconds at 50 frames a second, e.g. id 2 gives 150 frames; the
        // timer should then be back within 0.1 of its start.
        Frames(50 * (5 - id));
        Assert.InRange(boss._shotcd, cooldown, cooldown + 0.1f);
    }

    [Fact]
    public void TheBossOfLevelFifteenWinsTheRunWhenDestroyed()
    {
        Load("SampleScene");
        Level._currentLevel = 14;
        TakeExit();
        All("Boss(Clone)").Single().GetComponent<EnemyHealth>()._hp = 0;
        Frames(2);
        Assert.True(Level._win);
        Assert.NotNull(GameObject.Find("WinUI"));
    }
}
