/*
 * Shows one gun's upgrade screen and handles upgrading and equipping it. On each enable, Init
 * looks up the gun for the serialized id and reads its level and star from Datapool. It then fills
 * the name, description, icon and current stats, and shows either the next-level comparison or the
 * max-level detail view. leveldata and nextleveldata are shared state set by Init and read by
 * every Set* helper, so those helpers only give correct output after Init has loaded them. The
 * upgrade and equip buttons write back to Datapool and persist with Pref3.Flush.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using EasyExcelGenerated;

public class UpLevelEquipment : MonoBehaviour
{
    /// <summary>
    /// Gun to display; it must be assigned before the object is enabled, because OnEnable calls
    /// Init, which looks it up straight away.
    /// </summary>
    public int id;
    /// <summary>
    /// Level-table row for the gun's current level and star, reloaded by every Init call.
    /// </summary>
    public GunLevelInfo leveldata;
    /// <summary>
    /// Row for level + 1, or null when the current level is at or above Contant.maxGunLevel; Init
    /// calls SetNextProperty only when it is non-null.
    /// </summary>
    public GunLevelInfo nextleveldata;
    public EasyExcelGenerated.gun gun;

    public Image GunImg;

    public Text GunNameText;
    public Text GunLevelText;
    public Text GunDesc;

    public Text CurrentGunLevel;
    public Text NextGunLevel;

    /// <summary>
    /// Labels for display rows 1, 2 and 4, filled from Desc3, Desc5 and Desc4 by SetPropertyName.
    /// </summary>
    public Text CurrentPropertyName1;
    public Text CurrentPropertyName2;
    public Text CurrentPropertyName4;


    public Text NextPropertyName1;
    public Text NextPropertyName2;
    public Text NextPropertyName4;


    /// <summary>
    /// Six value texts in row order: Desc3Number, Desc5Number, ReLoadTime, Desc4Number,
    /// DobbleAttackRate and DobbleAttackNumber; the Next and MaxLevel groups use the same order.
    /// </summary>
    public Text CurrentProperty1;
    public Text CurrentProperty2;
    public Text CurrentProperty3;
    public Text CurrentProperty4;
    public Text CurrentProperty5;
    public Text CurrentProperty6;


    public Text NextProperty1;
    public Text NextProperty2;
    public Text NextProperty3;
    public Text NextProperty4;
    public Text NextProperty5;
    public Text NextProperty6;

    public Text PromoteNum1;
    public Text PromoteNum2;
    public Text PromoteNum3;
    public Text PromoteNum4;
    public Text PromoteNum5;
    public Text PromoteNum6;
    
    /// <summary>
    /// 满级时界面上的文本
    /// </summary>
    public Text MaxLevelProperty1;
    public Text MaxLevelProperty2;
    public Text MaxLevelProperty3;
    public Text MaxLevelProperty4;
    public Text MaxLevelProperty5;
    public Text MaxLevelProperty6;
    


    ///满级时界面上的数字
    public Text MaxLevelProperty1Num;
    public Text MaxLevelProperty2Num;
    public Text MaxLevelProperty3Num;
    public Text MaxLevelProperty4Num;
    public Text MaxLevelProperty5Num;
    public Text MaxLevelProperty6Num;

    public Text MaxLevel;
    public Text UpdateGold;

    /// <summary>
    /// Requirement rows for part kinds 1, 2 and 3; each is hidden when the current level needs none
    /// of that part.
    /// </summary>
    public GameObject UpdatePart1;
    public GameObject UpdatePart2;
    public GameObject UpdatePart3;

    public GameObject Tips;

    public GameObject MaxText;
    public GameObject UpLevelBtn;

    public GameObject PartGroup;

    public GameObject MaxLevelGunDetail;
    public GameObject NormalGunDetail;


    public Button Btn_DoUpgrade;
    public Button Btn_EquGun;

    /// <summary>
    /// SetUpgradeBtnState toggles these as a pair, so exactly one of them is visible after it runs.
    /// </summary>
    public GameObject GreyArrow;
    public GameObject Arrow;



    public GameObject JuniorPartDetailPage;
    public GameObject MidPartDetailPage;
    public GameObject SeniorPartDetailPage;


    /// <summary>
    /// DoUpgrade switches its GameObject off and on to play the level-up animation again.
    /// </summary>
    public Animator GunLevelUpAnim;






    void Start()
    {


       

    }

    /// <summary>
    /// Applies the upgrade through Datapool.UpdateGun, persists it, replays the animation, and
    /// locks the button for 0.2 s before checking again whether the player can afford another
    /// upgrade.
    /// </summary>
    public void DoUpgrade()
    {
        Datapool.me.UpdateGun(this.id);
        Pref3.Flush();
               // Deactivating first makes the SetActive(true) below re-enable the Animator, so the
               // animation starts over even if a previous one is still running.
               if (GunLevelUpAnim.gameObject.activeInHierarchy)
               {
                   GunLevelUpAnim.gameObject.SetActive(false);
               }
        
               GunLevelUpAnim.gameObject.SetActive(true);
        // Locked at once so repeated clicks inside the delay do nothing; ResetUpGradeBtn
        // re-enables it only if resources still cover the cost.
        Btn_DoUpgrade.interactable = false;

        // Cancelling any pending call keeps a single timer, so the 0.2 s always counts from the
        // latest click.
        if (IsInvoking("ResetUpGradeBtn"))
        {
            CancelInvoke("ResetUpGradeBtn");
        }

        // DoUpgrade itself does not call Init, so the delayed check compares against whatever
        // leveldata was last loaded.
        Invoke("ResetUpGradeBtn", 0.20f);
    }


    private void ResetUpGradeBtn()
    {
        SetUpgradeBtnState();
    }


    /// <summary>
    /// Refreshes the whole panel each time it is shown, so the displayed data follows Datapool
    /// changes made while it was hidden.
    /// </summary>
    void OnEnable()
    {
        Init();
    }



    public void OpenTips()
    {
        Tips.SetActive(true);
    }
    public void CloseTips()
    {
        Tips.SetActive(false);
    }

    /// <summary>
    /// Loads the gun, its level and its star, picks the normal or max-level layout, then fills the
    /// texts, part rows and button states.
    /// </summary>
    public void Init()
    {


        this.gun = StaticDataHelper.me.GetGunInfo(id);
        // index is the current level; for example, level 3 shows 3 as the current level and 4 as
        // the next.
        int index = Datapool.me.GetGunLevel(id);
        GunNameText.text = GUtil.GetLanguageString(gun.Name);
        GunLevelText.text = index.ToString();
        GunDesc.text = GUtil.GetLanguageString(gun.Desc);

        CurrentGunLevel.text = index.ToString();

        NextGunLevel.text = (index + 1).ToString();
        // The row is keyed by id, level and star, so a different star gives different stats at the
        // same level.
        leveldata = StaticDataHelper.me.GetGunLevelData(id, index, Datapool.me.GetGunStar(id));
        GunImg.sprite = Resources.Load<Sprite>(leveldata.GunUIImgPath);

        // The else-if covers every case the if does not, so exactly one layout branch runs.
        if (index < Contant.maxGunLevel)
        {
            nextleveldata = StaticDataHelper.me.GetGunLevelData(id, index + 1, Datapool.me.GetGunStar(id));

            MaxText.SetActive(false);
            MaxLevelGunDetail.SetActive(false);

            NormalGunDetail.SetActive(true);

            UpLevelBtn.SetActive(true);

            PartGroup.SetActive(true);
        }
        else if (index >= Contant.maxGunLevel)
        {
            // Cleared so the row loaded by an earlier Init does not remain; the null check below
            // depends on this.
            nextleveldata = null;

            // Must run after leveldata is loaded, because SetMaxGunDetail reads it.
            SetMaxGunDetail();
            MaxLevelGunDetail.SetActive(true);

            NormalGunDetail.SetActive(false);

            UpLevelBtn.SetActive(false);

            PartGroup.SetActive(false);
        }
        
        // Current values and names are filled in both layouts; the next-level texts are filled
        // only when a next row exists.
        SetCurrentProperty();
        SetPropertyName();
        if (nextleveldata != null)
        {
            SetNextProperty();
        }


        // The equipped gun gets a disabled button labelled with language id 413; any other gun
        // gets an enabled button labelled with 412.
        if (id == Datapool.me.SelectGunId)
        {
            Btn_EquGun.interactable = false;
            // Requires a child object named "Text" that carries a Text component.
            Btn_EquGun.transform.Find("Text").GetComponent<Text>().text = GUtil.GetLanguageString(413);

        }
        else
        {
            Btn_EquGun.interactable = true;


            Btn_EquGun.transform.Find("Text").GetComponent<Text>().text = GUtil.GetLanguageString(412);

        }

        //刷新零件
        SetUpdatePartSate((int)leveldata.UpdatePartNumber1, UpdatePart1, 1);
        // Requirements come from the current level's row and are cast to int before they are
        // compared with the stock.
        SetUpdatePartSate((int)leveldata.UpdatePartNumber2, UpdatePart2, 2);
        SetUpdatePartSate((int)leveldata.UpdatePartNumber3, UpdatePart3, 3);




        // Runs last so the button reflects the freshly loaded leveldata.
        SetUpgradeBtnState();



    }



    /// <summary>
    /// Enables upgrading only when coins and all three part stocks meet the current level's costs.
    /// For example, a cost of 500 with 480 coins greys the button out even if the parts suffice.
    /// </summary>
    private void SetUpgradeBtnState()
    {
        
        
        
        if (Datapool.me.Coin >= leveldata.UpdateGold && Datapool.me.UpdatePart1 >= leveldata.UpdatePartNumber1 &&
            Datapool.me.UpdatePart2 >= leveldata.UpdatePartNumber2 && Datapool.me.UpdatePart3 >= leveldata.UpdatePartNumber3)
        {
            Btn_DoUpgrade.interactable = true;
            
            
            
            
            Arrow.SetActive(true);
            GreyArrow.SetActive(false);

            // Cost shown in white when affordable; the else branch shows it in grey.
            UpdateGold.text = "<color=white>" + leveldata.UpdateGold.ToString() + "</color>";
        }
        else
        {
            Btn_DoUpgrade.interactable = false;

            Arrow.SetActive(false);
            GreyArrow.SetActive(true);

            UpdateGold.text = "<color=#B3ADADFF>" + leveldata.UpdateGold.ToString() + "</color>";
        }
    }


    /// <summary>
    /// 设置属性名称
    /// </summary>
    private void SetPropertyName()
    {
        // Both current and next labels take their names from leveldata, not nextleveldata.
        CurrentPropertyName1.text = GUtil.GetLanguageString(leveldata.Desc3);
        NextPropertyName1.text = GUtil.GetLanguageString(leveldata.Desc3);


        CurrentPropertyName2.text = GUtil.GetLanguageString(leveldata.Desc5);
        NextPropertyName2.text = GUtil.GetLanguageString(leveldata.Desc5);


        CurrentPropertyName4.text = GUtil.GetLanguageString(leveldata.Desc4);
        NextPropertyName4.text = GUtil.GetLanguageString(leveldata.Desc4);
    }

    /// <summary>
    /// 设置当前属性
    /// </summary>
    private void SetCurrentProperty()
    {
        // Values are truncated to int, so 12.9 displays as 12.
        CurrentProperty1.text = ((int)leveldata.Desc3Number).ToString();
        CurrentProperty2.text = ((int)leveldata.Desc5Number).ToString();
        CurrentProperty3.text = ((int)leveldata.ReLoadTime).ToString();
        CurrentProperty4.text = ((int)leveldata.Desc4Number).ToString();
        // Rate shown as a percent with one decimal: 0.1234 × 1000 = 123.4, truncated to 123,
        // divided by 10 gives 12.3%.
        CurrentProperty5.text = ((int)(leveldata.DobbleAttackRate * 1000) / 10f).ToString() + "%";

        // Shown as a whole percent: 1.5 becomes 150%.
        CurrentProperty6.text = ((int)(leveldata.DobbleAttackNumber * 100)).ToString() + "%";

    }

    /// <summary>
    /// 设置下一个等级时属性
    /// </summary>
    private void SetNextProperty()
    {

        float num = 0;

        // Each next value is shown in one colour when it differs from the current value and in
        // another when it does not. Rows 1, 2 and 4 compare the raw floats.
        num = nextleveldata.Desc3Number - leveldata.Desc3Number;
        NextProperty1.text = num != 0 ? "<color=#B3D786FF>" + ((int)nextleveldata.Desc3Number).ToString() + "</color>" : "<color=#5E7093FF>" + ((int)nextleveldata.Desc3Number).ToString() + "</color>";

        num = nextleveldata.Desc5Number - leveldata.Desc5Number;
        NextProperty2.text = num != 0 ? "<color=#B3D786FF>" + ((int)nextleveldata.Desc5Number).ToString() + "</color>" : "<color=#5E7093FF>" + ((int)nextleveldata.Desc5Number).ToString() + "</color>";

        // Rows 3, 5 and 6 compare the truncated values that are actually displayed.
        num = ((int)nextleveldata.ReLoadTime) - ((int)leveldata.ReLoadTime);
        NextProperty3.text = num != 0 ? "<color=#B3D786FF>" + ((int)nextleveldata.ReLoadTime).ToString() + "</color>" : "<color=#5E7093FF>" + ((int)nextleveldata.ReLoadTime).ToString() + "</color>";

        num = nextleveldata.Desc4Number - leveldata.Desc4Number;
        NextProperty4.text = num != 0 ? "<color=#B3D786FF>" + ((int)nextleveldata.Desc4Number).ToString() + "</color>" : "<color=#5E7093FF>" + ((int)nextleveldata.Desc4Number).ToString() + "</color>";


        // For example, 0.1234 and 0.1238 both truncate to 123, so this row uses the unchanged
        // colour even though the raw rates differ.
        num = ((int)(nextleveldata.DobbleAttackRate * 1000)) - ((int)(leveldata.DobbleAttackRate * 1000));
        NextProperty5.text = num != 0 ? "<color=#B3D786FF>" + ((int)(nextleveldata.DobbleAttackRate * 1000) / 10f).ToString() + "%</color>" : "<color=#5E7093FF>" + ((int)(nextleveldata.DobbleAttackRate * 1000) / 10f).ToString() + "%</color>";

        num = ((int)(nextleveldata.DobbleAttackNumber * 100)) - ((int)(leveldata.DobbleAttackNumber * 100));
        NextProperty6.text = num != 0 ? "<color=#B3D786FF>" + ((int)(nextleveldata.DobbleAttackNumber * 100)).ToString() + "%</color>" : "<color=#5E7093FF>" + ((int)(nextleveldata.DobbleAttackNumber * 100)).ToString() + "%</color>";
    }

    /// <summary>
    /// 设置升级增加的属性
    /// </summary>
    private void SetPromoteNum()
    {
        float num1 = 0, num2 = 0, num3 = 0, num4 = 0, num5 = 0, num6 = 0;

        num1 = nextleveldata.Desc3Number - leveldata.Desc3Number;
        num2 = nextleveldata.Desc5Number - leveldata.Desc5Number;
        num3 = nextleveldata.ReLoadTime - leveldata.ReLoadTime;
        num4 = nextleveldata.Desc4Number - leveldata.Desc4Number;
        num5 = nextleveldata.DobbleAttackRate - leveldata.DobbleAttackRate;
        num6 = nextleveldata.DobbleAttackNumber - leveldata.DobbleAttackNumber;

    }


    /// <summary>
    /// 设置零件状态
    /// </summary>
    private void SetUpdatePartSate(int NeedNumber, GameObject PartObj, int PartID)
    {
        // A requirement of zero or less hides the row and skips the text update.
        if (NeedNumber > 0)
        {
            PartObj.SetActive(true);
        }
        else
        {
            PartObj.SetActive(false);
            return;
        }
        // PartID selects which Datapool stock to compare. Holding 3 with 5 needed shows a red
        // "3/5", and holding 5 shows a green "5/5". Other ids leave the text as it was.
        switch (PartID)
        {
            case 1:
                // Writes into the first Text found under the row object.
                PartObj.GetComponentInChildren<Text>().text = Datapool.me.UpdatePart1 < NeedNumber ? "<color=red>" + Datapool.me.UpdatePart1.ToString() + "</color>/" + NeedNumber : "<color=green>" + Datapool.me.UpdatePart1.ToString() + "</color>/" + NeedNumber;

                break;
            case 2:
                PartObj.GetComponentInChildren<Text>().text = Datapool.me.UpdatePart2 < NeedNumber ? "<color=red>" + Datapool.me.UpdatePart2.ToString() + "</color>/" + NeedNumber : "<color=green>" + Datapool.me.UpdatePart2.ToString() + "</color>/" + NeedNumber;
                break;
            case 3:
                PartObj.GetComponentInChildren<Text>().text = Datapool.me.UpdatePart3 < NeedNumber ? "<color=red>" + Datapool.me.UpdatePart3.ToString() + "</color>/" + NeedNumber : "<color=green>" + Datapool.me.UpdatePart3.ToString() + "</color>/" + NeedNumber;
                break;
            default:
                break;
        }


    }

    /// <summary>
    /// 设置满级状态
    /// </summary>
    private void SetMaxGunDetail()
    {
        
        // Rows 1, 2 and 4 take their labels from the level row; rows 3, 5 and 6 use fixed language
        // ids.
        MaxLevelProperty1.text = GUtil.GetLanguageString(leveldata.Desc3);
        MaxLevelProperty2.text = GUtil.GetLanguageString(leveldata.Desc5);
        
        MaxLevelProperty3.text = GUtil.GetLanguageString(422);
        MaxLevelProperty4.text = GUtil.GetLanguageString(leveldata.Desc4);
        MaxLevelProperty5.text = GUtil.GetLanguageString(259);
        MaxLevelProperty6.text = GUtil.GetLanguageString(260);

        // Unlike the normal view, these values keep one decimal instead of being truncated; a rate
        // of 0.1234 shows as 12.3%.
        MaxLevelProperty1Num.text = leveldata.Desc3Number.ToString("f1");
        MaxLevelProperty2Num.text = leveldata.Desc5Number.ToString("f1");
        MaxLevelProperty3Num.text = leveldata.ReLoadTime.ToString("f1");
        MaxLevelProperty4Num.text = leveldata.Desc4Number.ToString("f1");
        MaxLevelProperty5Num.text = (leveldata.DobbleAttackRate * 100).ToString("f1") + "%";
        MaxLevelProperty6Num.text = (leveldata.DobbleAttackNumber * 100).ToString("f1") + "%";
    }


    /// <summary>
    /// Stores the selection, lets Datapool and Startup rebuild the selected gun and UI player, then
    /// persists. The button text is only relabelled on the next Init.
    /// </summary>
    public void BtnEquGun()
    {
        Datapool.me.SelectGunId = id;
        Datapool.me.UpdateSelectGunData();
        Startup.me.CreateUIPlayer1();
        Pref3.Flush();
        Btn_EquGun.interactable = false;
    }

    /// <summary>
    /// 1, 2 and 3 open the Junior, Mid and Senior pages; any other value does nothing. Pages stay
    /// open until HidePartDetailPart is called.
    /// </summary>
    public void ShowPartDetailPage(int partNum) {
		
        switch (partNum){

            case 1:
                JuniorPartDetailPage.SetActive(true);
                break;
            case 2:
                MidPartDetailPage.SetActive(true);
                break;
            case 3:
                SeniorPartDetailPage.SetActive(true);
                break;
            default:
                return;
        }

    }

    /// <summary>
    /// Closes all three pages whichever one was opened.
    /// </summary>
    public void HidePartDetailPart() {
        JuniorPartDetailPage.SetActive(false);
        MidPartDetailPage.SetActive(false);
        SeniorPartDetailPage.SetActive(false);

    }
}
