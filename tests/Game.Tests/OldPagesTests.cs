/*
 * Each test starts the game, opens an old page with an "open" step and clicks its methods. It sets
 * Datapool's coins and diamonds directly to put the page on each side of its price check, then
 * reads the results from Datapool and from the page's own objects.
 */
using UnityEngine;
using Xunit;

/// <summary>The pages that no code opens (opened as their scene buttons did): buying and levelling a gun, the random box.</summary>
public class OldPagesTests : GameBoot
{
    [Fact]
    public void BuyingAGunTakesDiamondsAndRefusesWhenShort()
    {
        StartAndEnter();
        // With the starting diamonds the buy is refused, so gun 2 stays unowned and the page stays
        // open.
        Do("open Startup/UI_GunDontHave", "click UI_GunDontHave.Buy");
        Assert.False(Datapool.me.GetGunHave(2));
        Assert.True(((UI_GunDontHave)Get("UI_GunDontHave")).gameObject.activeInHierarchy);

        // 1200 diamonds cover a price of 1000, which leaves 200, and the page closes.
        Datapool.me.Coin2 = 1200;
        Do("click UI_GunDontHave.Buy");
        Assert.True(Datapool.me.GetGunHave(2));
        Assert.Equal(1, Datapool.me.GetGunLevel(2));
        Assert.Equal(200, Datapool.me.Coin2);
        Assert.False(((UI_GunDontHave)Get("UI_GunDontHave")).gameObject.activeInHierarchy);
    }

    [Fact]
    public void LevellingAGunReachesTheMaxLevelCard()
    {
        StartAndEnter();
        Do("open Startup/UI_GunHave", "click UI_GunHave.DoUpGrade");
        Assert.Equal(1, Datapool.me.GetGunLevel(1));

        Datapool.me.Coin2 = 100;
        // The gun is set one level below the maximum and Init is clicked again so the page shows
        // that level; a single upgrade then reaches the top.
        Datapool.me.SetGunLevel(1, Contant.maxGunLevel - 1);
        Do("click UI_GunHave.Init", "click UI_GunHave.DoUpGrade");
        var page = Object.FindObjectOfType<UI_GunHave>();
        Assert.Equal(Contant.maxGunLevel, Datapool.me.GetGunLevel(1));
        Assert.True(Datapool.me.Coin2 < 100);
        // At the maximum the max level card shows and the upgrade button is hidden; a further
        // DoUpGrade changes neither the level nor the diamonds.
        Assert.True(page.GunMaxLevel.gameObject.activeSelf);
        Assert.False(page.UpdateButton.activeSelf);

        var coin2 = Datapool.me.Coin2;
        Do("click UI_GunHave.DoUpGrade");
        Assert.Equal(Contant.maxGunLevel, Datapool.me.GetGunLevel(1));
        Assert.Equal(coin2, Datapool.me.Coin2);
    }

    [Fact]
    public void RandomBoxTakesCoinsAndGivesAGunOrDiamonds()
    {
        StartAndEnter();
        // Coins are set to boxCoin plus 10, so opening one box leaves exactly 10.
        Datapool.me.Coin = Contant.boxCoin + 10;
        Do("click MainPageBuildingClick.GunLiskClick", "wait 3", "click UI_GunList.CoinGet");

        Assert.Equal(10, Datapool.me.Coin);
        Assert.True(Startup.me.UI_Box.activeSelf);
        var award = Datapool.me.BoxAward;
        // The award is random, so the check follows its type: a gun award must be owned, and a
        // diamond award must equal Coin2.
        if (award.awardType == E_AwardType.gun) Assert.True(Datapool.me.GetGunHave(award.Number));
        else Assert.Equal(award.Number, Datapool.me.Coin2);

        // With BoxAward cleared, a second CoinGet on only 10 coins takes nothing and sets no
        // award.
        Datapool.me.BoxAward = null;
        Do("click UI_GunList.CoinGet");
        Assert.Equal(10, Datapool.me.Coin);
        Assert.Null(Datapool.me.BoxAward);
    }
}
