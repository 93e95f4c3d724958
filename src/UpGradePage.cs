/*
 * Hosts the gun upgrade screen and its three tabs: level-up, jewel setting and evolution. Setting
 * Id passes the gun to each tab and shows its localized name. It has to happen before the screen
 * is shown, because OnEnable opens the level tab and the evolution tab reads its id in its own
 * OnEnable. Each Open method activates one tab and its button highlight and hides the other two.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 武器强化/进化页面
/// </summary>
public class UpGradePage : MonoBehaviour
{
    private int id;
    /// <summary>
    /// The setter assigns the tab ids first, then looks up the gun row for its name.
    /// </summary>
    public int Id
    {
        get { return id; }
        set
        {
            id = value;
            UpLevelPage.id = id;
            SetJewelPage.id = id;
            EvolutionPage.id = id;
            gun = StaticDataHelper.me.GetGunInfo(id);
            GunNameText.text = GUtil.GetLanguageString(gun.Name);
        }
    }
    public UpLevelEquipment UpLevelPage;
    public EquipmentSetJewel SetJewelPage;
    public EquipmentEvolution EvolutionPage;
    public GameObject AddStarDetailPage;
    public GameObject BtnUpLevelPageClickEffect;
    public GameObject BtnEvolutionPageClickEffect;
    public GameObject BtnSetJewelPageClickEffect;
    public Text GunNameText;

    private EasyExcelGenerated.gun gun;

    // Use this for initialization
    void Start()
    {

    }

    /// <summary>
    /// Every visit opens on the level-up tab.
    /// </summary>
    void OnEnable()
    {
        OpenUpLevelPage();
    }

    public void OpenUpLevelPage()
    {
        UpLevelPage.gameObject.SetActive(true);
        EvolutionPage.gameObject.SetActive(false);
        SetJewelPage.gameObject.SetActive(false);

        BtnUpLevelPageClickEffect.SetActive(true);
        BtnEvolutionPageClickEffect.SetActive(false);
        BtnSetJewelPageClickEffect.SetActive(false);
        // Leaving for the level or evolution tab hides the jewel selection frame and clears the
        // chosen stone; opening the jewel tab keeps them.
        SetJewelPage.SelectedFrame.gameObject.SetActive(false);
        SetJewelPage.ClearStoneData();
    }

    public void OpenEvolutionPage()
    {
        EvolutionPage.gameObject.SetActive(true);
        UpLevelPage.gameObject.SetActive(false);
        SetJewelPage.gameObject.SetActive(false);

        BtnUpLevelPageClickEffect.SetActive(false);
        BtnEvolutionPageClickEffect.SetActive(true);
        BtnSetJewelPageClickEffect.SetActive(false);
        SetJewelPage.SelectedFrame.gameObject.SetActive(false);
        SetJewelPage.ClearStoneData();
    }

    public void OpenSetJewelPage()
    {
        SetJewelPage.gameObject.SetActive(true);
        EvolutionPage.gameObject.SetActive(false);
        UpLevelPage.gameObject.SetActive(false);

        BtnUpLevelPageClickEffect.SetActive(false);
        BtnEvolutionPageClickEffect.SetActive(false);
        BtnSetJewelPageClickEffect.SetActive(true);
    }



    public void OpenAddStarDetailPage()
    {
        AddStarDetailPage.SetActive(true);
    }


    public void CloseAddStarDetailPage()
    {
        AddStarDetailPage.SetActive(false);
    }

    /// <summary>
    /// Returns to the gun list, resetting the jewel tab to its first page and refreshing the list.
    /// </summary>
    public void CloseUpgradePage()
    {
        gameObject.SetActive(false);
        Startup.me.UI_GunList.gameObject.SetActive(true);
        SetJewelPage.CurrentPageNum = 1;
        Startup.me.RefushGunList();
    }
}
