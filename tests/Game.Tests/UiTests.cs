/*
 * Drives scenes through the shared Play harness, which loads a scene, feeds keys, mouse aim and
 * frame steps, then checks component values and which named objects exist. Pausing, the end
 * screen, the HUD, the tutorial flow, the reward material cycle, sounds and the TextMeshPro
 * samples each get their own test, and every test begins with Load.
 */
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class UiTests : Play
{
    [Fact]
    public void EscapePausesAndResumesAndExitGoesBackToTheMenuRunning()
    {
        Load("SampleScene");
        Hold(KeyCode.Escape, 1);
        // Pausing sets the static flag and stops time, so with timeScale at 0 the held W below
        // must leave the player where it stood.
        Assert.True(PauseMenu._paused);
        Assert.Equal(0, Time.timeScale);
        Assert.NotNull(GameObject.Find("PauseUI"));
        Assert.Null(GameObject.Find("Stats"));
        Vector3 stand = Player.transform.position;
        Hold(KeyCode.W, 10);
        Assert.Equal(stand, Player.transform.position);

        // A second Escape toggles back, restoring timeScale 1 and swapping PauseUI for Stats.
        Hold(KeyCode.Escape, 1);
        Assert.False(PauseMenu._paused);
        Assert.Equal(1, Time.timeScale);
        Assert.Null(GameObject.Find("PauseUI"));
        Assert.NotNull(GameObject.Find("Stats"));

        // The game is paused again before exiting, so the asserts show that _exit itself resets
        // timeScale and the static pause flag.
        Hold(KeyCode.Escape, 1);
        Find<PauseMenu>("PauseMenu")._exit();
        Frames(1);
        Assert.NotNull(GameObject.Find("Menu"));
        Assert.Equal(1, Time.timeScale);
        Assert.False(PauseMenu._paused);
    }

    [Fact]
    public void EscapeDoesNotPauseWhileTheEndScreenHasStoppedTime()
    {
        Load("SampleScene");
        // Zero hp brings up the end screen within two frames, and that screen stops time, so
        // Escape must not open the pause menu.
        Player._hp = 0;
        Frames(2);
        Hold(KeyCode.Escape, 1);
        Assert.False(PauseMenu._paused);
        Assert.Null(GameObject.Find("PauseUI"));
    }

    [Fact]
    public void TheHudShowsHpStaminaRageLevelAndBits()
    {
        PlayerPrefs.SetFloat("bits", 12);
        Load("SampleScene");
        // Holding Shift while moving right for three frames spends stamina, which the HUD then
        // shows as 98.
        Host.Press(KeyCode.LeftShift);
        Hold(KeyCode.D, 3);
        Player._currentFury = 35;
        Player._hp = 95;
        Level._currentLevel = 4;
        Frames(1);
        string[] hud = { "Hp", "Stamina", "Rage", "Level", "Bits" };
        Assert.Equal(new[] { "95", "98", "35", "4", "12" }, hud.Select(n => Find<Text>(n).text));
        // 7.5 is shown as "7", so the HUD drops the fraction instead of rounding up.
        Player._stamina = 7.5f;
        Frames(1);
        Assert.Equal("7", Find<Text>("Stamina").text);
    }

    [Fact]
    public void ShootingBothTargetsMovesThePromptsOnAndRevealsTheEnemyWhoseDeathEndsTheTutorial()
    {
        Load("SampleScene");
        MeshRenderer enemy = GameObject.Find("TutorialEnemy").GetComponentInChildren<MeshRenderer>();
        // Two bursts of fire at the left target move the tutorial from state 0 to 1 while the
        // enemy mesh stays hidden.
        Aim(-3, 1);
        Hold(KeyCode.Mouse0, 12);
        Hold(KeyCode.Mouse0, 12);
        Frames(20);
        Assert.Equal(1, Find<Tutorial>("TutorialTarget")._state);
        Assert.NotNull(GameObject.Find("Tutorial2"));
        Assert.False(enemy.enabled);
        // Hitting the right target moves to state 2, swaps the prompts and shows the enemy.
        Aim(3, 1);
        Hold(KeyCode.Mouse0, 12);
        Frames(20);
        Assert.Equal(2, Find<Tutorial>("TutorialTarget")._state);
        Assert.Null(GameObject.Find("Tutorial2"));
        Assert.NotNull(GameObject.Find("Tutorial3"));
        Assert.True(enemy.enabled);

        // Killing the tutorial enemy removes both the target and the last prompt.
        Find<EnemyHealth>("TutorialEnemy")._hp = 0;
        Frames(2);
        Assert.Null(GameObject.Find("TutorialTarget"));
        Assert.Null(GameObject.Find("Tutorial3"));
    }

    [Fact]
    public void TheRewardTargetCyclesItsMaterialEveryThreeSeconds()
    {
        Load("SampleScene");
        MeshRenderer target = Find<MeshRenderer>("RewardTutorialTarget");
        // There is no material at frame 144 and Tutorial4 by frame 154, so the first swap falls
        // between them; the swap to Tutorial3 comes within the next 150 frames.
        Frames(144);
        Assert.Null(target.material);
        Frames(10);
        Assert.Equal("Tutorial4", target.material.name);
        Frames(150);
        Assert.Equal("Tutorial3", target.material.name);
    }

    [Fact]
    public void PlaySoundPlaysOneClipOfTheTypeAndTheStateBehavioursPlayOnEnterAndExit()
    {
        Load("Samples");
        SoundManager.PlaySound(SoundType.Heal, 0.3f);
        Find<Animator>("Animated").EnterState();
        Find<Animator>("Animated").ExitState();
        // Sounds() lists clip name and volume in play order: the direct call first, then the
        // state's enter and exit behaviours.
        Assert.Equal(new[] { "Heal 0.3", "Door1 1", "ClickUp 1" }, Sounds());
    }

    [Fact]
    public void TheDropdownButtonWritesBothSelectionsOrAsksForOne()
    {
        Load("Samples");
        // With neither dropdown set, the button writes an error instead of the values.
        Find<DropdownSample>("DropdownSample").OnButtonClick();
        Assert.Equal("Error: Please make a selection", Find<TextMeshProUGUI>("Text").text);
        Find<TMP_Dropdown>("Plain").value = 2;
        Find<TMP_Dropdown>("WithPlaceholder").value = 1;
        Find<DropdownSample>("DropdownSample").OnButtonClick();
        Assert.Equal("Selected values:\n2 - 1", Find<TextMeshProUGUI>("Text").text);
    }

    [Fact]
    public void TheDigitValidatorTakesDigitsOnly()
    {
        Load("Samples");
        TMP_InputValidator validator = Find<TMP_InputField>("Digits").inputValidator;
        string text = "12";
        int pos = 2;
        // An accepted digit is returned and appended at pos, and pos advances from 2 to 3.
        Assert.Equal('7', validator.Validate(ref text, ref pos, '7'));
        Assert.Equal(("127", 3), (text, pos));
        // A rejected character returns (char)0 and leaves both text and caret unchanged.
        Assert.Equal((char)0, validator.Validate(ref text, ref pos, 'a'));
        Assert.Equal(("127", 3), (text, pos));
    }
}
