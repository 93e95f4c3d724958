/*
 * Fills the cheat page's text fields, clicks confirm, and reads the save's counters and bags.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The cheat tool: confirm sets the counters and adds items; a bad entry stops it there.</summary>
public class CheatTests : GameBoot
{
    [Fact]
    public void ConfirmSetsCoinsAndAddsItems()
    {
        StartAndEnter();
        Do("click ZuoBiQi.OpenZuoBiQi");
        var cheat = Object.FindObjectOfType<ZuoBiQi>();
        // Luosi's 3 is checked as part 2000001 with count 3, and Baoshi's id is checked as a
        // stone.
        cheat.coin.text = "99999";
        cheat.Diamond.text = "55";
        cheat.Part1.text = "7";
        cheat.Luosi.text = "3";
        cheat.Baoshi.text = "1101040101";
        cheat.BaoshiCount.text = "1";

        Do("click ZuoBiQi.Btn_Confirm");

        Assert.Equal(99999, Datapool.me.Coin);
        Assert.Equal(55, Datapool.me.Coin2);
        Assert.Equal(7, Datapool.me.UpdatePart1);
        Assert.Contains(Datapool.me.GetPackItemList(E_PackageType.part), p => p.TypeId == 2000001 && p.Count == 3);
        Assert.Contains(Datapool.me.GetPackItemList(E_PackageType.stone), p => p.TypeId == 1101040101);
    }

    [Fact]
    public void ABadEntryStopsTheRest()
    {
        StartAndEnter();
        var cheat = Object.FindObjectOfType<ZuoBiQi>();
        // An entry that is not a number leaves Coin at the first start's 500, and the valid
        // diamond entry is not applied either.
        cheat.coin.text = "lots";
        cheat.Diamond.text = "55";

        Do("click ZuoBiQi.Btn_Confirm");

        Assert.Equal(500, Datapool.me.Coin);
        Assert.Equal(0, Datapool.me.Coin2);
    }
}
