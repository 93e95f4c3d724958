using Xunit;

/// <summary>Compensation: the claim gives parts, a stone, coins and diamonds, and closes the page and its button.</summary>
public class CompensationTests : GameBoot
{
    [Fact]
    public void ClaimGivesTheGoodsAndHidesThePageAndButton()
    {
        StartAndEnter();
        Do("click Startup.OpenBuchangPage", "click CompensateUI.GetBtn");

        Assert.Equal(2500, Datapool.me.Coin);
        Assert.Equal(10, Datapool.me.Coin2);
        Assert.Equal(4, Datapool.me.GetPackItemList(E_PackageType.part).FindAll(p => p.Count == 15).Count);
        Assert.Contains(Datapool.me.GetPackItemList(E_PackageType.stone), p => p.TypeId == 1104100101);
        Assert.False(Startup.me.BuChangPage.activeSelf);
        Assert.False(Startup.me.BuChangBtn.activeSelf);
    }
}
