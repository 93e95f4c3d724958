/*
 * The tests drive the game through GameBoot's scripted steps, which Do takes as text such as
 * "click Type.Method" and "wait N", and then read UI objects through Startup.me. The first test
 * follows a new player from region to section to level detail and back, and checks that the last
 * section is saved and opened again after a restart. The theory checks how many passed levels
 * unlock the second region, and the last test follows quick enter.
 */
using UnityEngine.UI;
using Xunit;

/// <summary>Level select (region, section, level detail, drop previews) and quick enter.</summary>
public class LevelSelectTests : GameBoot
{
    [Fact]
    public void NewPlayerWalksRegionSectionAndLevelAndComesBackToTheSameSection()
    {
        EnterPastFirstStart();
        Do("click MainPageBuildingClick.LevelClick", "wait 6");
        var regio = Startup.me.UI_LevelSelect.RegioSelect;
        Assert.True(regio.RegioSelectBtn.interactable);
        // A new player sees region 2 locked, and moving to it disables the select button.
        Assert.True(regio.RegioList[1].Find("ui_lock").gameObject.activeSelf);
        Do("click RegioSelect.Btn_Right");
        Assert.False(regio.RegioSelectBtn.interactable);

        Do("click RegioSelect.Btn_Left", "click RegioSelect.Btn_RegioSelect");
        var section = Startup.me.UI_LevelSelect.SectionSelect;
        Assert.True(section.Page1LevelItemList[0].GetComponent<Button>().interactable);
        Assert.False(section.Page1LevelItemList[1].GetComponent<Button>().interactable);
        // Only the first level of the section is open, and the second one shows its lock count.
        Assert.True(section.Page1LevelItemList[1].transform.Find("LockNum").gameObject.activeSelf);

        // Pointer down on a drop item opens its detail card, and pointer up closes it again.
        Do("click LevelItem.Btn_OpenLevelDetailPage", "click LevelDropItemInfo[2].OnPointerDown");
        var detail = Startup.me.UI_LevelSelect.LevelDetail;
        Assert.Equal("1 Landing Zone 1", detail.LevelName.text);
        Assert.Equal("The core part of the Shotgun.", detail.CommonDetailPage.Desc.text);
        Do("click LevelDropItemInfo[2].OnPointerUp");
        Assert.False(detail.CommonDetailPage.gameObject.activeSelf);

        // The section moved to before closing is saved for its region, so a restart reopens that
        // section instead of the first one.
        Do("click LevelDetail.Btn_Close", "click SectionSelect.Btn_Right", "click UI_LevelSelect.Btn_CloseLevelSelect", "wait 3");
        Assert.Equal(22, PlayerDataInfo.me.GetLastSectionId(1));
        StartAndEnter();
        Do("click MainPageBuildingClick.LevelClick", "wait 6", "click RegioSelect.Btn_RegioSelect");
        Assert.Equal(2, Startup.me.UI_LevelSelect.SectionSelect.CurrentSectionId);
    }

    [Theory]
    [InlineData(14, false)]
    [InlineData(15, true)]
    public void TheSecondRegionOpensWithItsFirstLevel(int passed, bool open)
    {
        StartAndEnter();
        // PassLevelNumber is set directly after entering, so the select page reads the new value
        // when it opens.
        PlayerDataInfo.me.PassLevelNumber = passed;
        Do("click Startup.NewStartGame", "wait 6", "click RegioSelect.Btn_Right");
        Assert.Equal(open, Startup.me.UI_LevelSelect.RegioSelect.RegioSelectBtn.interactable);
    }

    [Fact]
    public void QuickEnterOpensTheNextLevelCappedAtSixty()
    {
        StartAndEnter();
        // UnLockAllLevel marks all levels passed; quick enter then opens the next level, held at
        // 60, and region and section follow that level.
        Do("click ZuoBiQi.UnLockAllLevel", "click Startup.QuicklyEnterBattlefield", "wait 3");
        var select = Startup.me.UI_LevelSelect;
        Assert.True(select.LevelDetail.gameObject.activeInHierarchy);
        Assert.Equal(60, select.LevelDetail.LevelId);
        Assert.Equal(4, select.RegioSelect.CurrentRegioId);
        Assert.Equal(12, select.SectionSelect.CurrentSectionId);
    }
}
