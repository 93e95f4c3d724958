/*
 * Opens the gun list and a gun's pages by typed commands, then checks the saved level, stars,
 * ownership and selection. It also checks the coins and parts each action costs. OpenGun starts a
 * fresh game and opens one gun item, and Parts reads how many of a part id the bag holds. Costs
 * are read from the drop in coins and parts against the first-start amounts or against amounts set
 * just before.
 */
using Xunit;

/// <summary>The gun list: level-up, star evolution, compose and equip, paid from coins and parts (first start: 500 coins,
/// 20 junior parts, gun 1 at level 1 and two stars).</summary>
public class GunsTests : GameBoot
{
    void OpenGun(int item)
    {
        StartAndEnter();
        Do("click Startup.OpenSelectUI", "wait 3", "click UI_GunItem[" + item + "].Click", "wait 1");
    }

    static int Parts(int id) => Datapool.me.GetPackageItemNumberByStaticDataId(E_PackageType.part, id);

    [Fact]
    public void LevelUpPaysCoinsAndPartsThenIsRefusedShortOfCoins()
    {
        OpenGun(0);
        Do("click UpLevelEquipment.DoUpgrade", "wait 1");
        Assert.Equal(2, Datapool.me.GetGunLevel(1));
        // One level, from 1 to 2, costs 100 coins and 10 junior parts: coins go from 500 to 400
        // and parts from 20 to 10.
        Assert.Equal(400, Datapool.me.Coin);
        Assert.Equal(10, Datapool.me.UpdatePart1);
        Assert.Equal("2", Get("UpLevelEquipment.GunLevelText.text"));

        // With only 50 coins the next level is refused: nothing is spent and the upgrade button
        // turns off.
        Datapool.me.Coin = 50;
        Do("click UpLevelEquipment.DoUpgrade", "wait 1");
        Assert.Equal(2, Datapool.me.GetGunLevel(1));
        Assert.Equal(50, Datapool.me.Coin);
        Assert.Equal(10, Datapool.me.UpdatePart1);
        Assert.False((bool)Get("UpLevelEquipment.Btn_DoUpgrade.interactable"));
    }

    [Fact]
    public void AddStarOfAGunNotSelectedSpendsItsOwnRowOnce()
    {
        StartAndEnter();
        Datapool.me.SetGunHave(2);
        Do("click Startup.OpenSelectUI", "wait 3", "click UI_GunItem[1].Click", "wait 1");
        Datapool.me.AddPackageItem(E_PackageType.part, 2001002, 5);
        Datapool.me.AddPackageItem(E_PackageType.part, 2000003, 3);
        Datapool.me.AddPackageItem(E_PackageType.part, 2000004, 2);
        Datapool.me.Coin = 3000;
        // Two clicks take coins from 3000 to 600, and every part added is spent, leaving the part
        // bag empty. The star ends at 2 and gun 1 stays selected.
        Do("click UpGradePage.OpenEvolutionPage", "click EquipmentEvolution.DoAddStar", "click EquipmentEvolution.DoAddStar");

        Assert.Equal(1, Datapool.me.SelectGunId);
        Assert.Equal(2, Datapool.me.GetGunStar(2));
        Assert.Equal(600, Datapool.me.Coin);
        Assert.Equal(0, Parts(2001002) + Parts(2000003) + Parts(2000004));
        Assert.Empty(Datapool.me.GetPackItemList(E_PackageType.part));
    }

    [Fact]
    public void ComposeIsRefusedShortOfPartsThenBuildsTheGun()
    {
        OpenGun(1);
        // Without the parts the compose button is off, and ForgeGun(2) itself returns false.
        Assert.False((bool)Get("GunCompose.Btn_Compose.interactable"));
        Assert.False(Datapool.me.ForgeGun(2));
        Do("click GunCompose.BtnClose");

        Datapool.me.AddPackageItem(E_PackageType.part, 2001002, 10);
        Datapool.me.AddPackageItem(E_PackageType.part, 2000003, 10);
        Datapool.me.AddPackageItem(E_PackageType.part, 2000004, 10);
        Datapool.me.AddPackageItem(E_PackageType.part, 2000005, 5);
        Datapool.me.Coin = 1500;
        Do("click UI_GunItem[1].Click", "click GunCompose.BtnComfirmCompose", "wait 2", "click GunCompose.SuccessDialogClose");

        Assert.True(Datapool.me.GetGunHave(2));
        // Composing costs 1000 coins, 1500 to 500, and uses up all four kinds of parts added.
        Assert.Equal(500, Datapool.me.Coin);
        Assert.Equal(0, Parts(2001002) + Parts(2000003) + Parts(2000004) + Parts(2000005));
        Assert.True(Startup.me.gunContent.GetComponentsInChildren<UI_GunItem>()[1].levelIcons[1].activeSelf);
    }

    [Fact]
    public void EquippingASecondGunSelectsIt()
    {
        StartAndEnter();
        Datapool.me.SetGunHave(2);
        Do("click Startup.OpenSelectUI", "wait 3", "click UI_GunItem[1].Click", "wait 1", "click UpLevelEquipment.BtnEquGun", "click UpGradePage.CloseUpgradePage");

        Assert.Equal(2, Datapool.me.SelectGunId);
        var items = Startup.me.gunContent.GetComponentsInChildren<UI_GunItem>();
        // The equipped mark moves from item 0 to item 1.
        Assert.False(items[0].EquiIcon.activeSelf);
        Assert.True(items[1].EquiIcon.activeSelf);
    }
}
