/*
 * Drives the main menu by calling its button handlers directly: the shop toggle, starting and
 * quitting, buying skins with bits saved in PlayerPrefs, and stepping through the unlocked skins.
 * Results are checked in prefs, visible objects and the sound manager's log.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests : Play
{
    [Fact]
    public void MenuOpensTheShopGoesBackAndStartsTheGame()
    {
        Load("Main Menu");
        MenuScript menu = Find<MenuScript>("Menu");
        menu._hover();
        menu._click();
        menu._shop();
        Assert.Null(GameObject.Find("MainMenu"));
        Assert.NotNull(GameObject.Find("ShopMenu"));
        menu._back();
        Assert.NotNull(GameObject.Find("MainMenu"));
        Assert.Null(GameObject.Find("ShopMenu"));
        // Each call plays its own clip: _hover plays Hover, _click plays ClickDown, and both _shop
        // and _back play ClickUp.
        Assert.Equal(new[] { "Hover 0.15", "ClickDown 0.15", "ClickUp 0.15", "ClickUp 0.15" }, Sounds());

        menu._start();
        // The scene switch happens only on the next frame, because LoadScene just records the
        // pending scene.
        Frames(1);
        Assert.NotNull(GameObject.Find("PlayerCharacter"));
        Assert.Null(GameObject.Find("Menu"));
    }

    [Fact]
    public void ExitQuits()
    {
        Load("Main Menu");
        Find<MenuScript>("Menu")._exit();
        Assert.True(Host.Quit);
    }

    [Fact]
    public void ABuyTakesHundredBitsUnlocksTheSkinAndHidesItsItemButNotWithTooFewBits()
    {
        PlayerPrefs.SetFloat("bits", 150);
        Load("Main Menu");
        MenuScript menu = Find<MenuScript>("Menu");
        menu._shop();
        // With 150 bits the buy takes 100, leaving the 50 that the Bits text shows; it also sets
        // p3 to 1 and hides the Skin3 item.
        menu._p3u();
        Frames(1);
        Assert.Equal(1, PlayerPrefs.GetInt("p3"));
        Assert.Null(GameObject.Find("Skin3"));
        Assert.Equal("50", Find<Text>("Bits").text);
        Assert.Equal(new[] { "ClickUp 0.15", "ClickUp 0.15", "Currency 0.15" }, Sounds());

        // With only 50 left the next buy changes nothing and plays no second Currency sound, which
        // Assert.Single checks across the whole log.
        menu._p4u();
        Frames(1);
        Assert.Equal(0, PlayerPrefs.GetInt("p4"));
        Assert.Equal(50, PlayerPrefs.GetFloat("bits"));
        Assert.NotNull(GameObject.Find("Skin4"));
        Assert.Single(Sounds(), "Currency 0.15");
    }

    [Theory]
    [InlineData("_p2u", 2)]
    [InlineData("_p3u", 3)]
    [InlineData("_p4u", 4)]
    [InlineData("_p5u", 5)]
    [InlineData("_p6u", 6)]
    [InlineData("_p7u", 7)]
    [InlineData("_p8u", 8)]
    [InlineData("_p9u", 9)]
    public void EachShopButtonBuysItsOwnSkin(string button, int skin)
    {
        PlayerPrefs.SetFloat("bits", 100);
        Load("Main Menu");
        Find<MenuScript>("Menu")._shop();
        typeof(MenuScript).GetMethod(button).Invoke(Find<MenuScript>("Menu"), null);
        Frames(1);
        // Enumerable.Range(2, 8) covers skins 2 to 9, and exactly the bought one must be hidden
        // and flagged in prefs.
        Assert.Equal(new[] { "Skin" + skin }, Enumerable.Range(2, 8).Where(id => GameObject.Find("Skin" + id) == null).Select(id => "Skin" + id));
        Assert.Equal(new[] { skin }, Enumerable.Range(2, 8).Where(id => PlayerPrefs.GetInt("p" + id) == 1));
    }

    [Fact]
    public void TheArrowsStepThroughTheUnlockedSkinsWithWrapAroundAndThePlayerWearsTheChosenOne()
    {
        PlayerPrefs.SetInt("p2", 1);
        PlayerPrefs.SetInt("p5", 1);
        Load("Main Menu");
        skinselection skins = Find<skinselection>("SkinSelection");
        // The skin pref holds the skin number minus one and reads 0 when unset. With only skins 2
        // and 5 unlocked, left from 0 wraps to 4 (Skin5), then right wraps back to 0 and steps on
        // to 1 (Skin2), skipping the locked skins.
        skins._skinsl();
        Frames(1);
        Assert.Equal(4, PlayerPrefs.GetInt("skin"));
        Assert.Equal("Skin5", Find<MeshRenderer>("SkinPreview").material.name);
        skins._skinsr();
        Frames(1);
        Assert.Equal(0, PlayerPrefs.GetInt("skin"));
        skins._skinsr();
        Frames(1);
        Assert.Equal(1, PlayerPrefs.GetInt("skin"));
        Assert.Equal(3, Sounds().Count(s => s == "SkinChange 0.15"));

        Find<MenuScript>("Menu")._start();
        Frames(2);
        Assert.Equal("Skin2", Find<MeshRenderer>("Body").material.name);
    }
}
