/*
 * Each page is opened by its building or button through GameBoot's scripted steps and then closed.
 * The test checks what the main page hides while the page is open and what it restores on return.
 * Get looks an object up by its path text, here "Startup." plus the page name, so one theory
 * covers every page. The second test picks roles in the tavern and checks that the chosen role is
 * saved across a restart.
 */
using UnityEngine;
using Xunit;

/// <summary>Main page navigation (buildings and page buttons, each page's way back) and the tavern's role select.</summary>
public class NavigationTests : GameBoot
{
    [Theory]
    [InlineData("MainPageBuildingClick.GunLiskClick", "UI_GunList", "UI_GunList.Close")]
    [InlineData("MainPageBuildingClick.LevelClick", "UI_LevelSelect", "UI_LevelSelect.Btn_CloseLevelSelect")]
    [InlineData("Startup.OpenShopPage", "UI_Shop", "UI_Shop.Btn_Back")]
    [InlineData("MainPageBuildingClick.TavernClick", "UI_Tavern", "UI_Travern.Btn_Back")]
    public void PageOpensAndBackRestoresTheMainPage(string open, string page, string back)
    {
        EnterPastFirstStart();

        Do("click " + open, "wait 6");
        Assert.True(((Component)Get("Startup." + page)).gameObject.activeInHierarchy);
        Assert.False(Startup.me.UI_Prepare.activeSelf);
        Assert.False(Startup.me.MainPageBuildingClick.GunListBuilding.activeSelf);
        // Only the gun list shows gunContent; the other pages keep it hidden.
        Assert.Equal(page == "UI_GunList", Startup.me.gunContent.gameObject.activeInHierarchy);

        Do("click " + back, "wait 3");
        Assert.False(((Component)Get("Startup." + page)).gameObject.activeSelf);
        Assert.True(Startup.me.UI_Prepare.activeSelf);
        Assert.True(Startup.me.MainPageBuildingClick.GunListBuilding.activeSelf);
        // Back also switches the Physics2DRaycaster on again and hides gunContent, whichever page
        // was open.
        Assert.True(Startup.me.Physics2DRaycaster.enabled);
        Assert.False(Startup.me.gunContent.gameObject.activeInHierarchy);
    }

    [Fact]
    public void OwnedRoleIsChosenAndSavedLockedRoleIsNot()
    {
        EnterPastFirstStart();
        Do("click MainPageBuildingClick.TavernClick", "wait 6");
        var before = Startup.me.UIPlayer1;
        Assert.Equal(1, Startup.me.UI_Tavern.CurrentRoleId);
        // No role id is saved until a choice is made.
        Assert.False(Pref3.HasKey("SelectActorId"));

        Do("click UI_Travern.Btn_ChooseRole");
        // Choosing role 1 replaces UIPlayer1 with a new instance of its prefab and shows
        // Btn_Chuzhan.
        Assert.NotSame(before, Startup.me.UIPlayer1);
        Assert.Equal("uiplayer_1(Clone)", Startup.me.UIPlayer1.name);
        Assert.True(Startup.me.UI_Tavern.Btn_Chuzhan.activeSelf);

        // A swipe to role 2, not owned: it shows the locked state and no choose button.
        Startup.me.UI_Tavern.ScrollContent.anchoredPosition = new Vector2(Startup.me.UI_Tavern.ManUIPos, 0);
        // A short wait lets the tavern read the new scroll position and switch CurrentRoleId.
        Do("wait 0.1");
        Assert.Equal(2, Startup.me.UI_Tavern.CurrentRoleId);
        Assert.Equal("Coming soon", Startup.me.UI_Tavern.UnlockText.text);
        Assert.True(Startup.me.UI_Tavern.RoleLockState.activeSelf);
        Assert.True(Startup.me.UI_Tavern.Btn_Lock.activeSelf);
        Assert.False(Startup.me.UI_Tavern.Btn_Choose.activeSelf);

        // Start reboots on the same save, and the saved id brings back role 1, not the role 2 that
        // was only viewed.
        Start();
        Assert.True(Pref3.HasKey("SelectActorId"));
        Assert.Equal(1, PlayerDataInfo.me.SelectActorId);
    }
}
