/*
 * Walks the equipment and jewel pages by typed commands after putting items into the bags
 * directly. OpenBag opens the equipment page at a tab, and OpenJewels reaches gun 1's jewel page
 * through the gun list. SelectStone clicks a stone bag cell, and Jewels reads that page's state.
 * Each test then checks the computed attributes, coins, bag sizes or stones.
 */
using Xunit;

/// <summary>The equipment page and its bags (worn pieces, selling, bag cells, parts) and the gun's jewel sockets.</summary>
public class EquipmentTests : GameBoot
{
    void OpenBag(string tab)
    {
        Do("click Startup.OpenEquipmentUI", "wait 4", "click EquipmentPage.BtnEquimentTag " + tab);
    }

    void OpenJewels()
    {
        Do("click Startup.OpenSelectUI", "wait 3", "click UI_GunItem[0].Click", "wait 1", "click UpGradePage.OpenSetJewelPage");
    }

    static EquipmentSetJewel Jewels => Startup.me.UpGradePage.SetJewelPage;

    /// <summary>
    /// Bag cell 0 is StoneItem[3], the same offset EnterBattle uses for its stone.
    /// </summary>
    void SelectStone(int bagCell) => Do("click StoneItem[" + (3 + bagCell) + "].OnClick");

    [Fact]
    public void WearingGlassesRaisesCritUntilTakenOff()
    {
        EnterPastFirstStart();
        Datapool.me.AddPackageItem(E_PackageType.glasses, 30202000, 1);
        float before = Datapool.me.GetPlayerAttribute().DoubleHitRate;
        OpenBag("Btn_Glass");
        Do("click EquimentItem[0].OnClick", "click EquipmentPage.BtnEquippedEquiment", "wait 2");

        Assert.NotEqual("", PlayerDataInfo.me.EquipGlassingGUID);
        // The glasses raise the computed crit rate, and taking them off restores the exact earlier
        // value.
        Assert.True(Datapool.me.GetPlayerAttribute().DoubleHitRate > before);

        Do("click EquippedEquiment[0].OnClick", "click EquipmentPage.Btn_EquimentPutOff", "wait 2");
        Assert.Equal("", PlayerDataInfo.me.EquipGlassingGUID);
        Assert.Equal(before, Datapool.me.GetPlayerAttribute().DoubleHitRate);
    }

    [Fact]
    public void SellingTwoPaysBothItemsCoinsAndFreesTheirSlots()
    {
        EnterPastFirstStart();
        Datapool.me.AddPackageItem(E_PackageType.glasses, 30202000, 2);
        OpenBag("Btn_Glass");
        Do("click EquimentItem[0].OnClick", "click EquipmentPage.Btn_ShowSellDialog", "click EquipmentPage.BtnSell");
        Do("click EquimentItem[1].OnClick", "click EquipmentPage.Btn_ShowSellDialog", "click EquipmentPage.BtnSell", "wait 1");

        // Two sells take the first start's 500 coins to 520, so each sale pays 10.
        Assert.Equal(520, Datapool.me.Coin);
        Assert.Empty(Datapool.me.GetPackItemList(E_PackageType.glasses));
    }

    [Fact]
    public void ACellIsBoughtWithDiamondsOrTheDiamondPageOpens()
    {
        StartAndEnter();
        Datapool.me.Coin2 = 12;
        OpenBag("Btn_Glass");
        // Four next-page clicks reach the page that has the locked cell.
        for (int i = 0; i < 4; i++) Do("click EquimentBag.BtnNextPage");
        Do("click UnLockEquimentCell.OnClick", "click UnLockEquimentCellDialog.BtnUnLockCell");
        // The cell costs 10 of the 12 diamonds, leaving 2, and the glasses bag gains one usable
        // cell, to 30.
        Assert.Equal(2, Datapool.me.Coin2);
        Assert.Equal(30, Datapool.me.GetPackageUsableNumber(E_PackageType.glasses));

        OpenJewels();
        for (int i = 0; i < 4; i++) Do("click EquipmentSetJewel.BtnNextPage");
        Do("click StoneBagCellUnlock.OnClick");
        // With 2 diamonds the stone cell cannot be paid for, so the diamond shop's dialog opens
        // and nothing changes.
        Assert.True(Startup.me.UI_Shop.BuyDimondDialog.activeInHierarchy);
        Assert.Equal(2, Datapool.me.Coin2);
        Assert.Equal(29, Datapool.me.GetPackageUsableNumber(E_PackageType.stone));
    }

    [Fact]
    public void AStoneGoesInTheSocketThatTheGunsStarOpens()
    {
        StartAndEnter();
        Datapool.me.AddPackageItem(E_PackageType.stone, 1101040101, 1);
        Datapool.me.AddPackageItem(E_PackageType.stone, 1201040101, 1);
        OpenJewels();
        SelectStone(0);
        string guid = Jewels.CurrentStone.GUID;
        Do("click EquipmentSetJewel.BtnEquipStone", "wait 1.5");
        Assert.Equal(guid, Datapool.me.GetGunEquipStoreGUID(1, 1));
        Assert.Equal(guid, Jewels.EquippedStone[0].GetComponent<StoneItem>().info.GUID);

        SelectStone(1);
        // The second stone is of type 2. The page shows that it cannot be put on and hides the
        // inlay button.
        Assert.Equal(2, Jewels.CurrentStone.store.StoneType);
        Assert.True(Jewels.CanNotPutOn.activeSelf);
        Assert.False(Jewels.Btn_Inlay.gameObject.activeSelf);
    }

    [Fact]
    public void DecomposingGivesRoughStonesThatComposeAStarButALockedStoneIsKept()
    {
        StartAndEnter();
        Datapool.me.AddPackageItem(E_PackageType.stone, 1101040101, 3);
        OpenJewels();
        SelectStone(0);
        Do("click EquipmentSetJewel.BtnLock");
        // A locked stone cannot be decomposed.
        Assert.False(Jewels.Btn_Decompose.interactable);

        for (int i = 0; i < 2; i++)
        {
            SelectStone(1 + i);
            Do("click EquipmentSetJewel.BtnDecompose", "click EquipmentSetJewel.BtnComfirmDecompose");
        }
        // Two decomposed stones give 10 rough stones.
        Assert.Equal(10, Datapool.me.RoughStore);

        SelectStone(0);
        Do("click EquipmentSetJewel.BtnCompose", "click EquipmentSetJewel.BtnComfirmCompose");
        // Composing spends all 10 and raises the kept locked stone to star 2. It is the only stone
        // left.
        Assert.Equal(0, Datapool.me.RoughStore);
        var stones = Datapool.me.GetPackItemList(E_PackageType.stone);
        Assert.Single(stones);
        Assert.Equal(2, stones[0].store.Star);
    }

    [Fact]
    public void ThePartsBagShowsStacksThenTheUpgradeParts()
    {
        EnterPastFirstStart();
        Datapool.me.AddPackageItem(E_PackageType.part, 2000001, 5);
        OpenBag("Btn_Other");
        Do("click PartBagItem[1].OnClick");

        var cells = Startup.me.UI_Equipment.partBag.PartCell;
        // Cell 0 holds the added stack of 5, cell 1 the 20 junior parts from the first start, and
        // cell 2 is empty.
        Assert.Equal("5", cells[0].CountText.text);
        Assert.Equal(E_PartType.juniorpart, cells[1].partType);
        Assert.Equal("20", cells[1].CountText.text);
        Assert.False(cells[2].isNotEmpty);
        Assert.Equal("Junior Fragment", Startup.me.UI_Equipment.PartName.text);
    }
}
