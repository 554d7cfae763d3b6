/*
 * Drives the sample scene frame by frame, with held keys, to check the room loop. Killing the
 * tutorial enemy leaves one reward pickup, and taking it puts reward icons on the doors that open.
 * Walking through Door2 fades out and builds the next room, which carries the reward that
 * Level._r2 named. Layouts are rolled among three, and which doors open depends on Level._noDamage
 * and on how long the player waits before taking the reward.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class RoomTests : Play
{
    [Fact]
    public void AClearedRoomGivesOneRewardThatOpensTheDoorsAndAnExitLeadsIntoTheNextRoom()
    {
        Load("SampleScene");
        // _r2 is read before the kill and must later match both the icon under Door2 and
        // Level._currentReward. So the reward behind that door is settled before the room is
        // cleared.
        int reward = Level._r2;
        Find<EnemyHealth>("TutorialEnemy")._hp = 0;
        Frames(10);
        // Ten frames after hp reaches 0 exactly one pickup exists, and no door shows an icon until
        // the pickup is taken.
        Assert.Single(All("Reward(Clone)"));
        Assert.Empty(All("RewardImg"));

        Hold(KeyCode.W, 75);
        Assert.Empty(All("Reward(Clone)"));
        // The icons appear one frame after the pickup is gone, so this frame must run before they
        // are counted.
        Frames(1);
        Assert.Equal(3, All("RewardImg").Length);
        Assert.Contains(All("Img" + reward), i => i.transform.parent.parent.name == "Door2");
        Assert.Equal(new[] { "_open" }, Find<Animator>("Door2").Triggers);

        Hold(KeyCode.W, 30);
        Assert.Equal(new[] { "_fade" }, Find<Animator>("Fade").Triggers);
        Frames(100);
        Assert.Equal(1, Level._currentLevel);
        Assert.Equal(reward, Level._currentReward);
        Assert.Equal(4, All("Enemy(Clone)").Length);
        // The old Door2 is gone and a fresh clone with no triggers stands in its place, so the
        // room was rebuilt rather than reused.
        Assert.Null(GameObject.Find("Door2"));
        Assert.Empty(Find<Animator>("Door2(Clone)").Triggers);
        Assert.Empty(All("RewardImg"));
        Assert.Empty(All("Reward(Clone)"));
    }

    [Fact]
    public void AnyLayoutCanBeRolled()
    {
        Load("SampleScene");
        MapBehavior map = Find<MapBehavior>("Map");
        HashSet<string> rolled = new HashSet<string>();
        // Thirty rolls must reach all three layouts. If each roll were uniform, the chance of
        // missing one would be about 3 × (2/3)^30, near 1.6e-5.
        for (int room = 0; room < 30; room++)
        {
            map._rollLayout();
            rolled.Add(GameObject.FindGameObjectWithTag("Layout").name);
        }
        // Sorted because a HashSet has no defined order.
        Assert.Equal(new[] { "L1", "L2", "L3" }, rolled.OrderBy(n => n));
    }

    /// <summary>
    /// Read across the rows: Door2 always opens. Door1 opens only when the reward is taken right
    /// after the kill (0 rather than 1500 extra frames). Door3 opens only when _noDamage is true.
    /// </summary>
    [Theory]
    [InlineData(0, true, "Door1 Door2 Door3")]
    [InlineData(1500, true, "Door2 Door3")]
    [InlineData(0, false, "Door1 Door2")]
    [InlineData(1500, false, "Door2")]
    public void EachDoorOpensByItsRuleOnceTheRewardIsTaken(int frames, bool noDamage, string open)
    {
        Load("SampleScene");
        Find<EnemyHealth>("TutorialEnemy")._hp = 0;
        // The flag is written only after the kill plus these frames, yet it still decides Door3.
        // So the door rule reads it no earlier than this point.
        Frames(frames + 2);
        Level._noDamage = noDamage;
        Frames(10);
        Assert.Empty(All("RewardImg"));
        Hold(KeyCode.W, 75);
        Frames(1);
        // Door names are joined in the order All returns them, so the expected string also fixes
        // that order.
        Assert.Equal(open, string.Join(" ", All("RewardImg").Select(i => i.transform.parent.name)));
    }

    [Fact]
    public void ADoorsLabelShowsWhileThePlayerStandsAtItClosedAndTheEntranceClosesOnce()
    {
        Load("SampleScene");
        Find<EnemyBehavior>("TutorialEnemy")._wait = 100;
        Hold(KeyCode.W, 88);
        // After 88 frames of W the player stands at Door2: its label d2 shows and d1 does not. Ten
        // frames back down hide it again.
        Assert.NotNull(GameObject.Find("d2"));
        Assert.Null(GameObject.Find("d1"));
        Hold(KeyCode.S, 10);
        Assert.Null(GameObject.Find("d2"));
        Hold(KeyCode.S, 80);
        Hold(KeyCode.W, 20);
        // Triggers collects every trigger set on Door0 during the test. A single entry means the
        // entrance closed exactly once over the walk down and back up.
        Assert.Equal(new[] { "_close" }, Find<Animator>("Door0").Triggers);
    }
}
