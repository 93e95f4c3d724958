/*
 * Turns a numbered tutorial step into the UI action that step stands for, calling into screens
 * reached through Startup.me. CallGuideFunction is the single entry point. Ids 11 and 21 to 23
 * share the gun upgrade action, and any id not listed does nothing. Several steps go through the
 * same Startup.me calls as the real building buttons, so guided and manual taps follow one path.
 */
using UnityEngine;

public class GuideClick : MonoBehaviour
{
    public void CallGuideFunction(int id)
    {
        // The cases are not in numeric order: id 20 sits between 7 and 8 and closes the level
        // select.
        switch (id)
        {
            case 1:
                GuideClickBattlefield();
                break;
            case 2:
                GuideClickSelectRegio();
                break;
            case 3:
                GuideClickLevel1();
                break;
            case 4:
                GuideClickDrogInfo();
                break;
            case 5:
                GuideClickStartGame();
                break;
            case 6:
                GuideClickLevel2();
                break;
            case 7:
                GuideClickSectionBack();
                break;
            case 20:
                GuideClickRegioBack();
                break;
            case 8:
                GuideClickGun();
                break;
            case 9:
                GuideClickBounceGun();
                break;
            case 10:
                GuideClickEvolution();
                break;
            case 11:
            case 21:
            case 22:
            case 23:
                GuideClickUpLevelGun();
                break;
            case 12:
                GuideClickBattleLeft();
                break;
            case 13:
                GuideClickBattleRight();
                break;
            case 14:
                GuideClickDoAddStar();
                break;
            case 15:
                GuideClickEquipmentBag();
                break;
            case 16:
                GuideClickAddStarPartInfo();
                break;
            case 17:
                GuideClickJewelPage();
                break;
            case 18:
                GuideClickSetJewelInfo();
                break;
            case 19:
                GuideClickEquipStone();
                break;
        }
    }
    public void GuideClickBattlefield()
    {
        // The same call MainPageBuildingClick.LevelClick makes when the level building is tapped.
        Startup.me.NewStartGame();
    }

    public void GuideClickSelectRegio()
    {
        Startup.me.UI_LevelSelect.RegioSelect.Btn_RegioSelect();
    }

    public void GuideClickLevel1()
    {
        // Opens the first level item on page one; step 6 opens the item at index 1. The list must
        // already hold those items.
        Startup.me.UI_LevelSelect.SectionSelect.Page1LevelItemList[0].Btn_OpenLevelDetailPage();
    }
    public void GuideClickDrogInfo()
    {
    }
    public void GuideClickStartGame()
    {
        Startup.me.UI_LevelSelect.LevelDetail.StartGame();
    }

    public void GuideClickLevel2()
    {
        Startup.me.UI_LevelSelect.SectionSelect.Page1LevelItemList[1].Btn_OpenLevelDetailPage();
    }

    public void GuideClickSectionBack()
    {
        Startup.me.UI_LevelSelect.SectionSelect.Btn_Close();
    }

    public void GuideClickRegioBack()
    {
        Startup.me.UI_LevelSelect.Btn_CloseLevelSelect();
    }

    public void GuideClickGun()
    {
        // The same call the gun list building makes through GunListClick.
        Startup.me.OpenSelectUI();
    }
    public void GuideClickBounceGun()
    {
        // Clicks the UI_GunItem on the first child of gunContent, so that child must exist and
        // carry the component.
        Startup.me.gunContent.transform.GetChild(0).GetComponent<UI_GunItem>().Click();
    }
    public void GuideClickEvolution()
    {
        Startup.me.UpGradePage.OpenEvolutionPage();
    }


    public void GuideClickBattleLeft()
    {
    }

    public void GuideClickBattleRight()
    {
    }

    public void GuideClickDoAddStar()
    {
        // Runs DoAddStar on the EvolutionPage that step 10 opens through
        // UpGradePage.OpenEvolutionPage.
        Startup.me.UpGradePage.EvolutionPage.DoAddStar();
    }
    public void GuideClickEquipmentBag()
    {
        Startup.me.OpenEquipmentUI();
    }

    public void GuideClickAddStarPartInfo()
    {
    }

    public void GuideClickJewelPage()
    {
        Startup.me.UpGradePage.OpenSetJewelPage();
    }

    public void GuideClickSetJewelInfo()
    {
    }

    public void GuideClickEquipStone()
    {
        // Acts on the SetJewelPage that step 17 opens through UpGradePage.OpenSetJewelPage.
        Startup.me.UpGradePage.SetJewelPage.BtnEquipStone();
    }

    public void GuideClickUpLevelGun()
    {
        Startup.me.UpGradePage.UpLevelPage.DoUpgrade();
    }
}
