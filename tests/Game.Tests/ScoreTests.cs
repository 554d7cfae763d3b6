/*
 * Checks how a run ends and how the high score table is kept in PlayerPrefs. A loss or a win sets
 * the time scale to 0 and shows its panel, and a lost run's level enters a best-first table of up
 * to five slots. The main menu then prints those slots, and a win unlocks the tenth skin. Slot n
 * uses hn as its in-use flag and hln, hmn and hsn for level, minutes and seconds.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ScoreTests : Play
{
    [Fact]
    public void ALossStopsTimeShowsLevelAndTimeAndWritesTheTableOnce()
    {
        Load("SampleScene");
        Frames(49);
        Level._currentLevel = 3;
        Player._hp = 0;
        Frames(10);
        Assert.Equal(0, Time.timeScale);
        Assert.NotNull(GameObject.Find("LoseUI"));
        Assert.Equal("3", Find<Text>("EndLevel").text);
        // The time text is minutes, a spaced colon and the raw float seconds, which is why the
        // float error in 1.0199996 shows.
        Assert.Equal("0 : 1.0199996", Find<Text>("EndTime").text);
        // An empty table takes the run in slot 1 and leaves slot 2 unused.
        Assert.Equal(3, PlayerPrefs.GetFloat("hl1"));
        Assert.Equal(0, PlayerPrefs.GetInt("h2"));

        Find<PauseMenu>("PauseMenu")._exit();
        Frames(2);
        // The menu prints seconds as whole numbers, so 1.0199996 shows as 1. An unused slot shows
        // a dash.
        Assert.Equal("lvl 3 time 0:1", Find<Text>("Highscore1").text);
        Assert.Equal("-", Find<Text>("Highscore2").text);
    }

    [Fact]
    public void AWonRunSetsP10SoTheMenuOffersSkinTen()
    {
        Load("SampleScene");
        // Setting Level._win alone ends the run with the win panel within two frames.
        Level._win = true;
        Frames(2);
        Assert.NotNull(GameObject.Find("WinUI"));
        Assert.Equal(0, Time.timeScale);
        Find<PauseMenu>("PauseMenu")._exit();
        Frames(2);
        Find<skinselection>("SkinSelection")._skinsl();
        Frames(1);
        // The stored index is 9 while the material is Skin10, so skin indexes count from zero.
        Assert.Equal(9, PlayerPrefs.GetInt("skin"));
        Assert.Equal("Skin10", Find<MeshRenderer>("SkinPreview").material.name);
    }

    [Fact]
    public void TheMenuShowsEachSavedRunsLevelAndWholeTime()
    {
        PlayerPrefs.SetInt("h1", 1);
        PlayerPrefs.SetFloat("hl1", 12);
        PlayerPrefs.SetFloat("hm1", 13);
        PlayerPrefs.SetFloat("hs1", 45.5f);
        PlayerPrefs.SetInt("h2", 1);
        PlayerPrefs.SetFloat("hl2", 4);
        PlayerPrefs.SetFloat("hm2", 2);
        PlayerPrefs.SetFloat("hs2", 5);
        Load("Main Menu");
        // The stored 45.5 seconds print as 45, the whole part.
        Assert.Equal("lvl 12 time 13:45", Find<Text>("Highscore1").text);
        Assert.Equal("lvl 4 time 2:5", Find<Text>("Highscore2").text);
    }

    // Entries are level:minutes (seconds 30 unless given as level:minutes:seconds), best first.
    // A run here lasts under a second.
    [Theory]
    [InlineData("", 4, "4:0")]
    [InlineData("5:0 3:0", 4, "5:0 4:0 3:0")]
    [InlineData("5:0", 2, "5:0 2:0")]
    [InlineData("9:0 8:0 7:0 6:0 5:0", 10, "10:0 9:0 8:0 7:0 6:0")]
    [InlineData("3:2", 3, "3:0 3:2")]
    [InlineData("3:2:0", 3, "3:0 3:2")]
    [InlineData("5:0 3:2:0", 3, "5:0 3:0 3:2")]
    [InlineData("9:0 5:0 3:2:0", 3, "9:0 5:0 3:0 3:2")]
    [InlineData("9:0 8:0 5:0 3:2:0", 3, "9:0 8:0 5:0 3:0 3:2")]
    [InlineData("9:0 8:0 7:0 6:0 5:2:0", 5, "9:0 8:0 7:0 6:0 5:0")]
    public void ARunTakesItsPlaceInTheTable(string before, int level, string after)
    {
        // Ties on level go to the shorter time: with 3:2 saved, a level 3 run of under a second
        // lands first, giving 3:0 3:2. With five slots full the lowest entry drops, as 5:2:0 does
        // when a level 5 run arrives.
        string[] entries = before.Split(' ', System.StringSplitOptions.RemoveEmptyEntries);
        for (int slot = 1; slot <= entries.Length; slot++)
        {
            string[] parts = entries[slot - 1].Split(':');
            PlayerPrefs.SetInt("h" + slot, 1);
            PlayerPrefs.SetFloat("hl" + slot, float.Parse(parts[0]));
            PlayerPrefs.SetFloat("hm" + slot, float.Parse(parts[1]));
            // Seconds default to 30, so a plain level:minutes entry is always longer than the new
            // sub-second run at the same minutes.
            PlayerPrefs.SetFloat("hs" + slot, parts.Length > 2 ? float.Parse(parts[2]) : 30);
        }
        Load("SampleScene");
        Level._currentLevel = level;
        Player._hp = 0;
        Frames(2);
        // Only slots flagged 1 are read back, as level:minutes, so seconds are set up but never
        // compared.
        string table = string.Join(" ", Enumerable.Range(1, 5).Where(s => PlayerPrefs.GetInt("h" + s) == 1).Select(s => PlayerPrefs.GetFloat("hl" + s) + ":" + PlayerPrefs.GetFloat("hm" + s)));
        Assert.Equal(after, table);
    }
}
