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
        Assert.Equal(1.4f, player.position.x, 3);
        Assert.Equal(100 - 11 * 0.4f, Player._stamina, 3);
        Frames(10);
        Assert.Equal(100 - 11 * 0.4f + 10 * 0.06f, Player._stamina, 3);

        Vector3 stand = player.position;
        Aim(stand.x + 3, stand.y + 4);
        Frames(1);
        Assert.Equal(0.6f, player.up.x, 3);
        Assert.Equal(0.8f, player.up.y, 3);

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
        Assert.Equal(-0.2f, Player._stamina, 3);
        Assert.Equal(0.14f + 9 * 0.1f, Player.transform.position.x, 3);
    }
}
