using UnityEngine;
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
        Assert.Equal(new[] { "Hover 0.15", "ClickDown 0.15", "ClickUp 0.15", "ClickUp 0.15" }, Sounds());

        menu._start();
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
}
