/*
 * OpenShop starts the game, sets coins and diamonds directly and opens the shop, so each test
 * begins at a known balance. The tests then click the shop's buttons by script and read Datapool
 * for balances, bought items and daily state. Store packs go through InAppPurchasing, where only a
 * completed purchase pays.
 */
using System.Linq;
using EasyMobile;
using Xunit;

/// <summary>The shop: buys in coins and diamonds, ad boxes, set meals, diamond packs and coin conversion.</summary>
public class ShopTests : GameBoot
{
    void OpenShop(int coins, int diamonds)
    {
        StartAndEnter();
        Datapool.me.Coin = coins;
        Datapool.me.Coin2 = diamonds;
        Do("click Startup.OpenShopPage", "wait 2");
    }

    [Fact]
    public void ADailyPartIsRefusedShortOfCoinsThenBought()
    {
        OpenShop(500, 0);
        // With 500 coins the daily part at index 4 is refused, so coins and DailySell1State stay
        // unchanged.
        Do("click UI_Shop.Btn_ShowBuyPartDialog 4", "click UI_Shop.Btn_BuyPart");
        Assert.Equal(500, Datapool.me.Coin);
        Assert.Equal(0, Datapool.me.DailySell1State);

        Datapool.me.Coin = 1000;
        // At 1000 coins the part costs 850, leaving 150; the state becomes 1 and the package holds
        // 2 of that part.
        Do("click UI_Shop.Btn_BuyPart", "wait 1");

        Assert.Equal(150, Datapool.me.Coin);
        Assert.Equal(1, Datapool.me.DailySell1State);
        Assert.Equal(2, Datapool.me.GetPackageItemNumberByStaticDataId(E_PackageType.part, Datapool.me.DailySell1ID));
    }

    [Fact]
    public void EachAdCountsOnceAndFiveOpenTheBox()
    {
        OpenShop(0, 0);
        // Each ad click is followed by a wait so its reward runs, and five clicks count as five.
        for (int i = 0; i < 5; i++) Do("click UI_Shop.Btn_AdGetBox", "wait 2");
        Assert.Equal(5, Datapool.me.AdGetBoxCount);

        // Opening the box after five ads gives exactly one item across clothing, glasses and
        // safecover.
        Do("click UI_Shop.OpenBoxPage 5", "click Box.Open", "wait 3");

        Assert.Equal(1, Datapool.me.OpenBoxCount);
        var types = new[] { E_PackageType.clothing, E_PackageType.glasses, E_PackageType.safecover };
        Assert.Equal(1, types.Sum(t => Datapool.me.GetPackItemList(t).Count));
    }

    [Fact]
    public void SetMealAPaysDiamondsForParts()
    {
        OpenShop(0, 1600);
        // Set meal A costs 1580 of the 1600 diamonds, leaving 20, and gives 10 of part 2000006.
        Do("click UI_Shop.Btn_OpenSetMealAPage", "click UI_Shop.Btn_ComfirmBuySetMealPage", "wait 2");

        Assert.Equal(20, Datapool.me.Coin2);
        Assert.Equal(10, Datapool.me.GetPackageItemNumberByStaticDataId(E_PackageType.part, 2000006));
        // With only 20 diamonds left, set meal B opens the buy diamond dialog instead of its own
        // page.
        Do("click UI_Shop.Btn_OpenSetMealBPage");
        Assert.True(Startup.me.UI_Shop.BuyDimondDialog.activeSelf);
        Assert.False(Startup.me.UI_Shop.SetMealB.activeSelf);
    }

    [Fact]
    public void SetMealBPaysDiamondsForEquipmentAndThirtyThousandCoins()
    {
        OpenShop(500, 1580);
        // Set meal B takes all 1580 diamonds and adds 30000 coins to the 500, plus one glasses
        // item.
        Do("click UI_Shop.Btn_OpenSetMealBPage", "click UI_Shop.Btn_ComfirmBuySetMealBPage", "wait 1");

        Assert.Equal(0, Datapool.me.Coin2);
        Assert.Equal(30500, Datapool.me.Coin);
        Assert.Single(Datapool.me.GetPackItemList(E_PackageType.glasses));
    }

    [Fact]
    public void ADiamondPackIsUnpaidUnlessTheStoreCompletesIt()
    {
        OpenShop(0, 0);
        // Buying pack 2 with no completed store purchase pays nothing and shows the fail page, and
        // a scripted click of CompletePurchaseForTest does not pay either.
        Do("click Startup.OpenBuyDimondPage", "click Startup.OnPurchaseClicked 2", "wait 1");
        Assert.Equal(0, Datapool.me.Coin2);
        Assert.True(Startup.me.buyDiamond.FailPage.activeSelf);
        Do("click InAppPurchasing.CompletePurchaseForTest 310_gems");
        Assert.Equal(0, Datapool.me.Coin2);

        // The direct call completes the 310_gems purchase and credits 310 diamonds.
        InAppPurchasing.CompletePurchaseForTest("310_gems");
        Assert.Equal(310, Datapool.me.Coin2);
    }

    [Fact]
    public void ConversionPriceRisesAndShortDiamondsOpenTheDiamondPage()
    {
        OpenShop(0, 60);
        // Two conversions take 51 of the 60 diamonds, leaving 9, and give 5000 coins in total.
        Do("click Startup.ConvertCoin", "click ConverCoin.ConvertCoin", "click Startup.ConvertCoin", "click ConverCoin.ConvertCoin");
        Assert.Equal(5000, Datapool.me.Coin);
        Assert.Equal(9, Datapool.me.Coin2);

        // A third conversion costs more than the 9 left, so nothing is taken and the buy diamond
        // dialog opens.
        Do("click Startup.ConvertCoin", "click ConverCoin.ConvertCoin");
        Assert.Equal(9, Datapool.me.Coin2);
        Assert.True(Startup.me.UI_Shop.BuyDimondDialog.activeSelf);
    }
}
