/*
 * Runs the equipment screen, with one gun tab and four gear tabs: glasses, safecover, clothing and
 * part. Each tab switches which bag and detail page is visible and which cell is selected first.
 * The equip, unequip and sell buttons change state through Datapool and PlayerDataInfo and call
 * Pref3.Flush. They also move items between the bag cells and the three worn-slot displays so the
 * two stay consistent. LoadRoleProperty writes the plain stat texts, and ContrastShowArrow
 * overlays colored values and up/down arrows to preview a candidate. An equip sets
 * oldAttrForNumEffect, newAttrForNumEffect and isStartNum, so Update animates the numbers through
 * ShowNumEffect until TimeIncrement passes 1 and then restores plain values.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;


/// <summary>
/// 装备界面
/// </summary>
public class EquipmentPage : MonoBehaviour
{
    /// <summary>
    /// BtnGunEquipped uses this as the gun id to equip, so it must hold a gun id when that button
    /// is pressed.
    /// </summary>
    public int CurrentSelectId = 0;         //  代表武器id，眼镜id，服饰id，面部保护id
    /// <summary>
    /// Set by BtnEquimentTag and not changed by BtnGunTag, so it keeps the last gear tab. It starts
    /// as glasses, so OnEnable skips InitEquimentBag and the default selection until the tab is
    /// something other than glasses or part.
    /// </summary>
    public E_PackageType equimentType = E_PackageType.glasses;
    /// <summary>
    /// Not assigned in this class. GetPlayerAttrData and Btn_EquimentPutOff pick their slot from
    /// this value rather than from equimentType, so they follow whatever it holds even when it
    /// differs from the open tab.
    /// </summary>
    public E_PackageType OnClickEquimentType;
    public RectTransform[] PropertyText;            //速度，生命，护盾，攻击文本
    public GameObject GunDetailPage;    //武器详细信息界面
    public GameObject EquimentDetailPage;   //装备详细信息界面
    public GameObject UnLockEquimentDialog; //解锁武器弹窗
    public GameObject PartDetailPage;   //零件详细界面
    public GameObject NewGlassIcon;     //New图标
    public GameObject NewClothingIcon;   //New图标
    public GameObject NewSaveCover;     //New图标
    /// <summary>
    /// DisplaySelectFrame moves this single frame onto the selected gun cell. The gear and part
    /// bags have their own frames, and HideAllSelectFrame hides all of them together.
    /// </summary>
    public RectTransform SelectFrame;   //选择框
    public GameObject SelectedGunFrame;   //选择枪械框
    public Image RoleGun;               //角色装备的枪械图标
    public GameObject Star5;            //5星装备的枪械专用
    public Image Star;                  //装备的枪械的主页面星星
    public Text RoleGunName;            //装备的枪械名字
    public Text RoleGunLevel;           //装备的枪械等级
    public Text RoleName;               //角色名字
    public Image EquippedGlass;          //装备上的眼镜
    public Image EquippedSafecover;     //装备上的面部保护
    public Image EquippedClothing;       //装备上的服饰

    public GameObject StoneDetailPage;      //零件详细信息
    public Image PartImg;               //零件图片
    public Text PartName;               //零件名字
    public Text PartType;               //零件类型
    public Text Desc;                   //描述
    public GameObject Btn_Weapon_Click;
    public GameObject Btn_Glass_Click;
    public GameObject Btn_Shell_Click;
    public GameObject Btn_Propeller_Click;
    public GameObject Btn_Other_Click;

    public Text Hp;                     //生命，以下参数同HomePage
    public Text Defense;
    public Text Attack;
    public Text ReloadTime;
    public Text BulletNumber;
    public Text DoubleHitRate;
    public Text DoubleHitNumber;
    public Text ShieldMax;
    public Text ShieldRecoverTime;
    /// <summary>
    /// Amount TimeIncrement grows per second on each LerpNum call. At 4 and 60 fps one call adds
    /// about 0.067, so a single changed stat finishes in roughly 15 frames.
    /// </summary>
    public float NumChangeSpeed = 4;
    /// <summary>
    /// ContrastShowArrow finds its arrows by child name instead. This array is only used by
    /// LoadRoleProperty, to hide every arrow.
    /// </summary>
    public GameObject[] PropertyArrow; //上升下将箭头
    public GunBag gunBag;
    public EquimentBag equimentBag;
    public PartBag partBag;
    public SellEquiment SellEquiment;
    public AnimationClip PageMoveInClip;
    public AnimationClip PageMoveOutClip;
    public Animation anim;

    /// <summary>
    /// Lerp factor of the number animation. It grows only inside LerpNum, and Update resets it to 0
    /// once it exceeds 1.
    /// </summary>
    float TimeIncrement = 0.0f;
    /// <summary>
    /// Set by the two equip buttons and cleared by Update. While true, Update redraws the animated
    /// stats every frame.
    /// </summary>
    bool isStartNum = false;

    /// <summary>
    /// Start and end values for ShowNumEffect. Both must be assigned before isStartNum becomes
    /// true, since ShowNumEffect reads their fields directly.
    /// </summary>
    PlayerAttrData oldAttrForNumEffect;
    PlayerAttrData newAttrForNumEffect;

    /// <summary>
    /// Reassigned to the list Datapool returns on each DisplayEquippedEquiment call.
    /// </summary>
    private List<PackageItemData> tmp = new List<PackageItemData>();
    /// <summary>
    /// Start runs once, after the first OnEnable, so the page first opens on the gun tab with the
    /// worn gun framed.
    /// </summary>
    void Start()
    {
        ShowTwoSelectFrame();
        SetBtnClickEffect(Btn_Weapon_Click, Btn_Glass_Click, Btn_Shell_Click, Btn_Propeller_Click, Btn_Other_Click);
    }
    private void Update()
    {
        // With its default arguments, CaluProperty goes straight to ShowNumEffect. That call
        // advances TimeIncrement once per changed stat, so several changed stats end the animation
        // sooner.
        if (isStartNum)
            CaluProperty();

        // Past 1, Mathf.Lerp has already clamped to the end values. Resetting and calling
        // LoadRoleProperty swaps the colored text for plain values and hides the arrows. If no
        // stat differs between the snapshots, TimeIncrement does not grow and this branch is not
        // reached.
        if (TimeIncrement > 1f)
        {
            TimeIncrement = 0;
            isStartNum = false;

            LoadRoleProperty();
        }
    }

    /// <summary>
    /// 显示选框
    /// </summary>
    public void ShowTwoSelectFrame()
    {
        gunBag.DisplayGunDetail(Datapool.me.SelectGunId);   //角色装备的枪械显示在右边
        SelectedGunFrame.SetActive(true);
        // Moves SelectFrame onto the gun cell whose id matches the worn gun. If no cell in
        // GunBagList matches, the frame is shown but stays where it was.
        for (int i = 0; i < gunBag.GunBagList.Count; i++)
        {
            if (Datapool.me.SelectGunId == gunBag.GunBagList[i].id)
            {
                DisplaySelectFrame(gunBag.GunBagList[i].transform);  //选中角色装备的枪械
                return;
            }
        }
    }

    /// <summary>
    /// Runs on every activation, including after UIChangeEnd deactivates the page, so the name, gun
    /// summary, worn slots and stats are rebuilt from Datapool each time the page opens.
    /// </summary>
    private void OnEnable()
    {
        EasyExcelGenerated.roleinfo role = StaticDataHelper.me.GetRoleData(PlayerDataInfo.me.SelectActorId);
        RoleName.text = GUtil.GetLanguageString(role.Name);
        DisplayEquipmentInfo();
        DisplayEquippedEquiment(E_PackageType.glasses);
        DisplayEquippedEquiment(E_PackageType.safecover);
        DisplayEquippedEquiment(E_PackageType.clothing);

        // Property labels keep full width when Language equals 2 and are squeezed to 58%
        // horizontally for any other value.
        if (Datapool.me.Language == 2)
        {
            for (int i = 0; i < PropertyText.Length; i++)
            {
                PropertyText[i].localScale = new Vector3(1, 1, 1);
            }
        }
        else
        {
            for (int i = 0; i < PropertyText.Length; i++)
            {
                PropertyText[i].localScale = new Vector3(0.58f, 1, 1);
            }
        }

        gunBag.Init();
        // The gear bag is rebuilt and a default cell selected here only when the remembered tab is
        // neither glasses nor part.
        if (equimentType != E_PackageType.glasses && equimentType != E_PackageType.part)
        {
            equimentBag.InitEquimentBag();
            AfterEquimentTagClick();
        }
        partBag.Init();
        // Ends with plain stat values and every arrow hidden.
        LoadRoleProperty();
    }

    /// <summary>
    /// 显示装备信息（右上角）
    /// </summary>
    public void DisplayEquipmentInfo()
    {
        int gunId = Datapool.me.SelectGunId;            //获取枪械id
        int gunLevel = Datapool.me.GetGunLevel(gunId);  //获取枪械等级
        // The star count is read once here for the switch. GetGunStar is queried again for the
        // level-data lookup below.
        int star = Datapool.me.GetGunStar(gunId);
        RoleGunLevel.text = gunLevel.ToString();

        GunLevelInfo gunLevelInfo = StaticDataHelper.me.GetGunLevelData(gunId, gunLevel, Datapool.me.GetGunStar(gunId)); //根据枪械id从数据库获取枪械属性
        RoleGun.sprite = Resources.Load<Sprite>(gunLevelInfo.GunUIImgPath);
        // A star value outside 1 to 5 matches no case and leaves Star visible with the fill it
        // already had.
        Star5.SetActive(false);
        Star.gameObject.SetActive(true);
        // Stars 1 to 4 fill the icon in quarters. Star 5 hides it and shows Star5 instead. Star is
        // shown again above, so going from a 5-star gun to a lower one shows it.
        switch (star)
        {
            case 1:
                Star.fillAmount = 0.25f;
                break;
            case 2:
                Star.fillAmount = 0.5f;
                break;
            case 3:
                Star.fillAmount = 0.75f;
                break;
            case 4:
                Star.fillAmount = 1f;
                break;
            case 5:
                Star.gameObject.SetActive(false);
                Star5.SetActive(true);
                break;
        }

        EasyExcelGenerated.gun gunInfo = StaticDataHelper.me.GetGunInfo(gunId);
        RoleGunName.text = GUtil.GetLanguageString(gunInfo.Name);
    }
    /// <summary>
    /// 显示装备中的装备信息
    /// </summary>
    /// <param name="type"></param>
    public void DisplayEquippedEquiment(E_PackageType type)
    {
        tmp.Clear();
        tmp = Datapool.me.GetPackItemList(type);
        if (tmp.Count > 0)
        {
            // Only the first item of this type that Datapool reports as equipped is drawn. If none
            // is equipped, the slot display keeps whatever it showed before.
            for (int i = 0; i < tmp.Count; i++)
            {
                if (Datapool.me.GetPackageItemEquip(type, tmp[i].index))  //比如眼镜，将眼镜装备过的装备显示
                {
                    // Part and other types match no case, so nothing is drawn for them, but the
                    // loop still stops at the first equipped item.
                    switch (type)
                    {
                        case E_PackageType.glasses:
                            EquippedGlass.GetComponent<EquippedEquiment>().Init(tmp[i], type);
                            break;
                        case E_PackageType.safecover:
                            EquippedSafecover.GetComponent<EquippedEquiment>().Init(tmp[i], type);
                            break;
                        case E_PackageType.clothing:
                            EquippedClothing.GetComponent<EquippedEquiment>().Init(tmp[i], type);
                            break;
                    }
                    break;
                }
            }
        }
    }

    /// <summary>
    /// 加载角色右边装备时的属性
    /// </summary>
    public void LoadRoleProperty()
    {
        PlayerAttrData tmpPlayerAttData = Datapool.me.GetPlayerAttribute();
        Hp.text = ((int)tmpPlayerAttData.Hp).ToString();
        Defense.text = ((int)tmpPlayerAttData.Defense).ToString();
        Attack.text = ((int)tmpPlayerAttData.Attack).ToString();
        // Reload time is truncated, not rounded, to one decimal: 1.37 becomes 13.7, then 13, then
        // 1.3.
        float reloadTime = ((int)(tmpPlayerAttData.ReloadTime * 10)) / 10.0f;
        ReloadTime.text = reloadTime.ToString();
        BulletNumber.text = tmpPlayerAttData.BulletNumber.ToString();
        // The rate is shown as a percent with one truncated decimal: 0.1234 gives 123.4, then 123,
        // then 12.3%.
        float hitRate = ((int)(tmpPlayerAttData.DoubleHitRate * 1000)) / 10f;
        DoubleHitRate.text = (hitRate).ToString() + "%";
        // Multiplying by 10000 and dividing by 100 is a net ×100 before truncation, so a value of
        // 2 shows as 200%.
        DoubleHitNumber.text = ((int)(tmpPlayerAttData.DoubleHitNumber * 10000 / 100)).ToString() + "%";
        ShieldMax.text = ((int)tmpPlayerAttData.Shield).ToString();
        ShieldRecoverTime.text = ((int)tmpPlayerAttData.ShieldRecoverTime).ToString();
        // Every call hides all arrows. ContrastShowArrow relies on this, calling it first and then
        // re-enabling only the arrows for stats that changed.
        for (int i = 0; i < PropertyArrow.Length; i++)
        {
            PropertyArrow[i].SetActive(false);
        }
    }

    /// <summary>
    /// 点击“枪械”
    /// </summary>
    public void BtnGunTag()
    {
        // Shows the gun bag and its detail page and hides the gear and part views. equimentType is
        // left unchanged for the next OnEnable.
        gunBag.gameObject.SetActive(true);
        GunDetailPage.SetActive(true);
        equimentBag.gameObject.SetActive(false);
        EquimentDetailPage.SetActive(false);
        partBag.gameObject.SetActive(false);
        PartDetailPage.gameObject.SetActive(false);

        HideAllSelectFrame();

        ShowTwoSelectFrame();
        SetBtnClickEffect(Btn_Weapon_Click, Btn_Glass_Click, Btn_Shell_Click, Btn_Propeller_Click, Btn_Other_Click);
    }

    /// <summary>
    /// 点击装备标签
    /// </summary>
    /// <param name="btn"></param>
    public void BtnEquimentTag(GameObject btn)
    {
        // The button's Unity tag picks the slot. BtnEquippedEquiment also passes the worn-slot
        // objects here, so those objects need matching tags. Any other tag skips the switch, and
        // only the shared steps below run, using the previous equimentType.
        switch (btn.tag)
        {
            case "glasses":
                equimentType = E_PackageType.glasses;   //设定装备类型为眼镜
                SetBtnClickEffect(Btn_Glass_Click, Btn_Weapon_Click, Btn_Shell_Click, Btn_Propeller_Click, Btn_Other_Click);
                OpenEquimentBag();
                // Opening a tab clears its New badge. CloseEquipmentPage hides the global badge
                // only once all three badges are inactive.
                NewGlassIcon.SetActive(false);
                break;
            case "safecover":
                equimentType = E_PackageType.safecover;
                SetBtnClickEffect(Btn_Shell_Click, Btn_Weapon_Click, Btn_Glass_Click, Btn_Propeller_Click, Btn_Other_Click);
                OpenEquimentBag();
                NewSaveCover.SetActive(false);
                break;
            case "clothing":
                equimentType = E_PackageType.clothing;
                SetBtnClickEffect(Btn_Propeller_Click, Btn_Weapon_Click, Btn_Glass_Click, Btn_Shell_Click, Btn_Other_Click);
                OpenEquimentBag();
                NewClothingIcon.SetActive(false);
                break;
            case "part":
                equimentType = E_PackageType.part;
                SetBtnClickEffect(Btn_Other_Click, Btn_Weapon_Click, Btn_Glass_Click, Btn_Shell_Click, Btn_Propeller_Click);
                // The part tab toggles the bags directly instead of calling OpenEquimentBag, so
                // ResetPageNumber is not called for it.
                partBag.gameObject.SetActive(true);
                equimentBag.gameObject.SetActive(false);
                break;
        }

        // Hides the gun bag and clears every selection frame before AfterEquimentTagClick picks a
        // new default cell.
        gunBag.gameObject.SetActive(false);
        HideAllSelectFrame();
        AfterEquimentTagClick();
    }

    /// <summary>
    /// 当点击装备标签以后执行
    /// </summary>
    public void AfterEquimentTagClick()
    {
        // For part, the first part cell is clicked, so PartCell must hold at least one cell. Any
        // other unlisted type selects nothing.
        switch (equimentType)
        {
            case E_PackageType.glasses:
                ShowEquipmentSelectFrame(EquippedGlass.gameObject);
                break;
            case E_PackageType.clothing:
                ShowEquipmentSelectFrame(EquippedClothing.gameObject);
                break;
            case E_PackageType.safecover:
                ShowEquipmentSelectFrame(EquippedSafecover.gameObject);
                break;

            case E_PackageType.part:
                partBag.PartCell[0].OnClick();
                break;
        }
    }

    /// <summary>
    /// 默认选中装备栏中的装备，没有则选中背包第一个装备
    /// </summary>
    /// <param name="equippedCell">当前显示的装备</param>
    private void ShowEquipmentSelectFrame(GameObject equippedCell)
    {
       

        // Prefers the item already worn in this slot, otherwise the first bag cell if it holds an
        // item. With both empty, no cell is selected.
        EquippedEquiment et = equippedCell.GetComponent<EquippedEquiment>();

        if (et.info != null)
        {
            et.OnClick();  //默认选中装备信息
        }
        else
        {
            EquimentItem item = equimentBag.EquimentCell[0];
            if (item.info != null)
                item.OnClick();
        }

    }

    private void OpenEquimentBag()
    {
        // ResetPageNumber runs on every gear tab click, before the bag is made visible.
        equimentBag.ResetPageNumber();
        equimentBag.gameObject.SetActive(true);
        partBag.gameObject.SetActive(false);
    }

    /// <summary>
    /// Tab highlight. The first argument is shown and the other four are hidden, so callers pass
    /// all five highlight objects with the chosen tab first.
    /// </summary>
    public void SetBtnClickEffect(GameObject showObj, GameObject hideObj1, GameObject hideObj2, GameObject hideObj3, GameObject hideObj4)
    {
        showObj.SetActive(true);

        hideObj1.SetActive(false);
        hideObj2.SetActive(false);
        hideObj3.SetActive(false);
        hideObj4.SetActive(false);
    }

    /// <summary>
    /// 当界面被关闭时
    /// </summary>
    public void CloseEquipmentPage()
    {
        // Fades the shared mask in and leaves the page swap to UIChangeEnd, so the swap happens
        // once the fade to full opacity completes.
        Startup.me.UIChangeMask.gameObject.SetActive(true);
        Startup.me.UIChangeMask.DOFade(1, Startup.me.UIChangeMaskFadeTime).OnComplete(UIChangeEnd);

        // activeInHierarchy is also false when a badge's parent is inactive, so the global New
        // badge is hidden whenever none of the three badges is active in the hierarchy.
        if (NewSaveCover.activeInHierarchy == false &&
            NewGlassIcon.activeInHierarchy == false &&
            NewClothingIcon.activeInHierarchy == false)
        {
            Startup.me.NewEquimentIcon.SetActive(false);
        }
    }
    private void UIChangeEnd()
    {
        // The fade-out tween runs on the mask, not on this page, so it finishes even though this
        // page is deactivated at the end of the method.
        Startup.me.UIChangeMask.DOFade(0, Startup.me.UIChangeMaskFadeTime).OnComplete(() =>
        {
            Startup.me.UIChangeMask.gameObject.SetActive(false);
        });
        Startup.me.UI_Prepare.SetActive(true);

        //当关闭页面时
        if (MainPageBuildingClick.CloseOneLevelPage != null)
        {
            MainPageBuildingClick.CloseOneLevelPage();
        }

        Startup.me.Physics2DRaycaster.enabled = true;
        Startup.me.MainViewMove.scrollRect.enabled = true;
        this.gameObject.SetActive(false);
    }

    private void HideSelf()
    {
        this.gameObject.SetActive(false);
    }

    /// <summary>
    /// 装备武器
    /// </summary>
    public void BtnGunEquipped()
    {
        // Start value for the number animation, taken before any equipment state changes.
        oldAttrForNumEffect = Datapool.me.GetPlayerAttribute();
        Datapool.me.SelectGunId = CurrentSelectId;
        Datapool.me.UpdateSelectGunData();   //将当前选中武器设置为被装备
        gunBag.RefreshItem(CurrentSelectId);
        DisplayEquipmentInfo();
        Startup.me.CreateUIPlayer1();
        Startup.me.CreateUIPlayer2(new Vector3(171, -380, 0), new Vector3(157, 157, 157), Startup.me.EquiPageRoleImgParent);   //显示新角色
        Pref3.Flush();
        // The end value is built from the new gun id and the three currently worn GUIDs passed in
        // explicitly.
        newAttrForNumEffect = Datapool.me.GetPlayerAttribute(CurrentSelectId, PlayerDataInfo.me.EquipGlassingGUID, PlayerDataInfo.me.EquipSafeCoverGUID, PlayerDataInfo.me.EquipClosingGUID);

        isStartNum = true;

        // The selected gun is now the worn one, so its equip button is relabelled and disabled.
        gunBag.Btn_Equipped.GetComponentInChildren<Text>().text = "已装备";
        gunBag.Btn_Equipped.interactable = false;
    }

    /// <summary>
    /// 点击出售弹窗
    /// </summary>
    public void Btn_ShowSellDialog()
    {
        SellEquiment.Init(equimentBag.CurrentSelectItem);
    }

    /// <summary>
    /// 出售物品
    /// </summary>
    public void BtnSell()
    {
        //装备的id不能被卖掉
        if (Datapool.me.SellEquip(equimentType, equimentBag.CurrentSelectItem.index))
        {
            // On success, the selected cell is cleared by hand: the EquImg sprite and object, the
            // LevelText object, then the cell data.
            equimentBag.CurrentSelectObj.transform.Find("EquImg").GetComponent<Image>().sprite = null;
            equimentBag.CurrentSelectObj.transform.Find("EquImg").gameObject.SetActive(false);
            equimentBag.CurrentSelectObj.transform.Find("LevelText").gameObject.SetActive(false);
            equimentBag.CurrentSelectObj.GetComponent<EquimentItem>().ClearData();
            EquimentDetailPage.SetActive(false);
            SellEquiment.gameObject.SetActive(false);
            HideAllSelectFrame();
            // Pref3.Flush runs only on success, followed by a plain stat reload without the number
            // animation.
            Pref3.Flush();
            LoadRoleProperty();
        }
        else
        {
            // Failure changes no state; only a log line is written.
            Debug.Log("卖出失败");
        }

    }

    /// <summary>
    /// 装备上装备
    /// </summary>
    public void BtnEquippedEquiment()
    {
        // Start value for the animation, taken before the item is marked as equipped.
        oldAttrForNumEffect = Datapool.me.GetPlayerAttribute();
        Datapool.me.SetPackageItemEquip(equimentType, equimentBag.CurrentSelectItem.index, true);
        Pref3.Flush();

        // Matches by GUID, and only the first matching cell is cleared.
        for (int i = 0; i < equimentBag.EquimentCell.Length; i++)  //将装备背包位置清空
        {
            if (equimentBag.EquimentCell[i].info != null && equimentBag.EquimentCell[i].info.GUID == equimentBag.CurrentSelectItem.GUID)
            {
                equimentBag.EquimentCell[i].ClearData();
                break;
            }
        }
        switch (equimentType)
        {
            case E_PackageType.glasses:
                // CheckEquimentCellIsEmpty must run before Init because it reads the slot's
                // current info to send the old item back to the bag. The bag cell was just cleared
                // above, so the old item lands in that freed cell unless an earlier one is empty.
                // For example, if the new item was in cell 3 and cells 0 to 2 are full, the old
                // item goes to cell 3.
                CheckEquimentCellIsEmpty(EquippedGlass);
                EquippedGlass.GetComponent<EquippedEquiment>().Init(equimentBag.CurrentSelectItem, equimentType); //右侧装备角色上显示装备信息
                PlayerDataInfo.me.EquipGlassingGUID = equimentBag.CurrentSelectItem.GUID;
                // Reuses the tab handler with the slot object to redraw the bag and selection.
                // This depends on that object carrying the glasses tag; the other two cases
                // likewise need the safecover and clothing tags.
                BtnEquimentTag(EquippedGlass.gameObject);   //刷新背包信息
                break;
            case E_PackageType.safecover:
                CheckEquimentCellIsEmpty(EquippedSafecover);
                EquippedSafecover.GetComponent<EquippedEquiment>().Init(equimentBag.CurrentSelectItem, equimentType);
                PlayerDataInfo.me.EquipSafeCoverGUID = equimentBag.CurrentSelectItem.GUID;
                BtnEquimentTag(EquippedSafecover.gameObject);
                break;
            case E_PackageType.clothing:
                CheckEquimentCellIsEmpty(EquippedClothing);
                EquippedClothing.GetComponent<EquippedEquiment>().Init(equimentBag.CurrentSelectItem, equimentType);
                PlayerDataInfo.me.EquipClosingGUID = equimentBag.CurrentSelectItem.GUID;
                BtnEquimentTag(EquippedClothing.gameObject);
                break;
        }
        //刷新角色属性
        newAttrForNumEffect = GetPlayerAttrData(equimentBag.CurrentSelectItem.GUID);

        //更新属性效果
        isStartNum = true;
        // The end snapshot above picks its slot from OnClickEquimentType, not equimentType. It
        // puts this GUID into whichever slot that field names, and it is null for any type other
        // than the three worn slots.
        equimentBag.DisplaySelectedItemInfo();
    }

    /// <summary>
    /// 如果装备栏装备肯定是显示可以装备的
    /// 如果上一次装备了眼镜，再装备眼镜时，显示可以装备（将以前已经装备的放回到背包中显示）
    /// </summary>
    public void CheckEquimentCellIsEmpty(Image equippedCell)
    {
        // A slot counts as occupied when its EquImg child has a sprite. The old item is marked
        // unequipped and placed in the first empty bag cell; if no cell is empty, it is unequipped
        // but placed in no cell.
        if (equippedCell.transform.Find("EquImg").GetComponent<Image>().sprite != null)
        {
            PackageItemData tempData = equippedCell.GetComponent<EquippedEquiment>().info;
            Datapool.me.SetPackageItemEquip(equimentType, tempData.index, false);
            for (int i = 0; i < equimentBag.EquimentCell.Length; i++)
            {
                if (equimentBag.EquimentCell[i].info == null)
                {
                    equimentBag.EquimentCell[i].Init(tempData, equimentType);
                    break;
                }
            }
        }
    }

    /// <summary>
    /// 卸下装备
    /// </summary>
    public void Btn_EquimentPutOff()
    {
        // Unequips the bag's CurrentSelectItem in the slot named by OnClickEquimentType, so that
        // item must be the worn one when this runs.
        Datapool.me.SetPackageItemEquip(OnClickEquimentType, equimentBag.CurrentSelectItem.index, false);
        Pref3.Flush();
        for (int i = 0; i < equimentBag.EquimentCell.Length; i++)
        {
            // The item goes into the first empty bag cell and is clicked there, which makes it the
            // selection. With no empty cell, it is unequipped but not placed.
            if (equimentBag.EquimentCell[i].info == null)
            {
                equimentBag.EquimentCell[i].Init(equimentBag.CurrentSelectItem, OnClickEquimentType);
                equimentBag.EquimentCell[i].OnClick();
                break;
            }
        }

        switch (OnClickEquimentType)
        {
            case E_PackageType.clothing:
                PlayerDataInfo.me.EquipClosingGUID = "";
                EquippedClothing.GetComponent<EquippedEquiment>().ClearData();
                break;
            case E_PackageType.glasses:
                PlayerDataInfo.me.EquipGlassingGUID = "";
                EquippedGlass.GetComponent<EquippedEquiment>().ClearData();
                break;
            case E_PackageType.safecover:
                PlayerDataInfo.me.EquipSafeCoverGUID = "";
                EquippedSafecover.GetComponent<EquippedEquiment>().ClearData();
                break;
        }
        // Stats update at once, without the number animation.
        LoadRoleProperty();
    }

    /// <summary>
    /// 整理背包
    /// </summary>
    public void BtnSortBag()
    {
        // Sorting is a full rebuild of the gear bag through InitEquimentBag.
        equimentBag.InitEquimentBag();
    }

    /// <summary>
    /// 显示选择框
    /// </summary>
    /// <param name="target"></param>
    public void DisplaySelectFrame(Transform target)
    {
        // SetParent keeps the world position by default, so localPosition is zeroed afterwards to
        // centre the frame on the target. SetAsFirstSibling draws it behind the cell's other
        // children.
        SelectFrame.SetParent(target);
        SelectFrame.gameObject.SetActive(true);
        SelectFrame.localPosition = new Vector3(0, 0, 0);
        SelectFrame.SetAsFirstSibling();
    }

    /// <summary>
    /// 计算装备后的属性
    /// </summary>
    /// <param name="gunId"></param>
    /// <param name="equimentGUID"></param>
    /// <param name="isShowNumEffect">装备以后能否显示数值的变化</param>
    public void CaluProperty(int gunId = 0, string equimentGUID = "", bool isShowNumEffect = true)
    {
        // Two modes. With isShowNumEffect true (the default, as Update calls it), this advances
        // the equip animation. With false, it previews a candidate: a nonzero gunId wins and is
        // compared with the current gear, otherwise a non-empty equimentGUID is put into the slot
        // chosen by OnClickEquimentType. With neither, nothing changes.
        if (isShowNumEffect)
        {
            ShowNumEffect();
        }
        else
        {
            if (gunId != 0)
            {
                PlayerAttrData DefaultTmpPlayerAttData = Datapool.me.GetPlayerAttribute();
                PlayerAttrData CurrentTmpPlayerAttData = Datapool.me.GetPlayerAttribute(gunId, PlayerDataInfo.me.EquipGlassingGUID, PlayerDataInfo.me.EquipSafeCoverGUID, PlayerDataInfo.me.EquipClosingGUID);
                ContrastShowArrow(DefaultTmpPlayerAttData, CurrentTmpPlayerAttData);
                return;
            }

            if (equimentGUID != "")
            {
                PlayerAttrData DefaultTmpPlayerAttData = Datapool.me.GetPlayerAttribute();
                PlayerAttrData CurrentTmpPlayerAttData = GetPlayerAttrData(equimentGUID);
                ContrastShowArrow(DefaultTmpPlayerAttData, CurrentTmpPlayerAttData);
            }
        }
    }

    /// <summary>
    /// Resets all texts and arrows through LoadRoleProperty. Then, for each stat that differs, it
    /// writes the new value in red with the "down" child when it fell, or in green with the "up"
    /// child when it rose.
    /// </summary>
    public void ContrastShowArrow(PlayerAttrData oldAttr, PlayerAttrData newAttr)
    {
        LoadRoleProperty();
        if (oldAttr.Hp != newAttr.Hp)
        {
            if (oldAttr.Hp > newAttr.Hp)
            {
                Hp.text = "<color=red>" + ((int)newAttr.Hp).ToString() + "</color>";
                Hp.transform.Find("down").gameObject.SetActive(true);
            }
            else
            {
                Hp.text = "<color=green>" + ((int)newAttr.Hp).ToString() + "</color>";
                Hp.transform.Find("up").gameObject.SetActive(true);
            }
        }

        if (oldAttr.Defense != newAttr.Defense)
        {
            if (oldAttr.Defense > newAttr.Defense)
            {
                Defense.text = "<color=red>" + ((int)newAttr.Defense).ToString() + "</color>";
                Defense.transform.Find("down").gameObject.SetActive(true);
            }
            else
            {
                Defense.text = "<color=green>" + ((int)newAttr.Defense).ToString() + "</color>";
                Defense.transform.Find("up").gameObject.SetActive(true);
            }
        }

        if (oldAttr.Attack != newAttr.Attack)
        {
            if (oldAttr.Attack > newAttr.Attack)
            {
                Attack.text = "<color=red>" + ((int)newAttr.Attack).ToString() + "</color>";
                Attack.transform.Find("down").gameObject.SetActive(true);
            }
            else
            {
                Attack.text = "<color=green>" + ((int)newAttr.Attack).ToString() + "</color>";
                Attack.transform.Find("up").gameObject.SetActive(true);
            }
        }

        // Reload time is reversed: a lower new value is drawn green with the up arrow. The value
        // is truncated to one decimal, as in LoadRoleProperty.
        if (oldAttr.ReloadTime != newAttr.ReloadTime)
        {
            float reloadTime = ((int)(newAttr.ReloadTime * 10)) / 10.0f;
            if (oldAttr.ReloadTime > newAttr.ReloadTime)
            {
                ReloadTime.text = "<color=green>" + reloadTime.ToString() + "</color>";
                ReloadTime.transform.Find("up").gameObject.SetActive(true);
            }
            else
            {
                ReloadTime.text = "<color=red>" + reloadTime.ToString() + "</color>";
                ReloadTime.transform.Find("down").gameObject.SetActive(true);
            }
        }

        if (oldAttr.BulletNumber != newAttr.BulletNumber)
        {
            if (oldAttr.BulletNumber > newAttr.BulletNumber)
            {
                BulletNumber.text = "<color=red>" + newAttr.BulletNumber.ToString() + "</color>";
                BulletNumber.transform.Find("down").gameObject.SetActive(true);
            }
            else
            {
                BulletNumber.text = "<color=green>" + newAttr.BulletNumber.ToString() + "</color>";
                BulletNumber.transform.Find("up").gameObject.SetActive(true);
            }
        }

        if (oldAttr.DoubleHitRate != newAttr.DoubleHitRate)
        {
            float hitRate = ((int)(newAttr.DoubleHitRate * 1000)) / 10f;
            if (oldAttr.DoubleHitRate > newAttr.DoubleHitRate)
            {
                DoubleHitRate.text = "<color=red>" + (hitRate).ToString() + "%</color>";
                DoubleHitRate.transform.Find("down").gameObject.SetActive(true);
            }
            else
            {
                DoubleHitRate.text = "<color=green>" + (hitRate).ToString() + "%</color>";
                DoubleHitRate.transform.Find("up").gameObject.SetActive(true);
            }
        }

        if (oldAttr.DoubleHitNumber != newAttr.DoubleHitNumber)
        {
            if (oldAttr.DoubleHitNumber > newAttr.DoubleHitNumber)
            {
                DoubleHitNumber.text = "<color=red>" + ((int)(newAttr.DoubleHitNumber * 10000 / 100)).ToString() + "%</color>";
                DoubleHitNumber.transform.Find("down").gameObject.SetActive(true);
            }
            else
            {
                DoubleHitNumber.text = "<color=green>" + ((int)(newAttr.DoubleHitNumber * 10000 / 100)).ToString() + "%</color>";
                DoubleHitNumber.transform.Find("up").gameObject.SetActive(true);
            }
        }

        // Shield is compared after truncating to int, so going from 100.2 to 100.8 shows no color
        // or arrow.
        if ((int)oldAttr.Shield != (int)newAttr.Shield)
        {
            if ((int)oldAttr.Shield > (int)newAttr.Shield)
            {
                ShieldMax.text = "<color=red>" + ((int)newAttr.Shield).ToString() + "</color>";
                ShieldMax.transform.Find("down").gameObject.SetActive(true);
            }
            else
            {
                ShieldMax.text = "<color=green>" + ((int)newAttr.Shield).ToString() + "</color>";
                ShieldMax.transform.Find("up").gameObject.SetActive(true);
            }
        }

        if (oldAttr.ShieldRecoverTime != newAttr.ShieldRecoverTime)
        {
            if (oldAttr.ShieldRecoverTime > newAttr.ShieldRecoverTime)
            {
                ShieldRecoverTime.text = "<color=red>" + ((int)newAttr.ShieldRecoverTime).ToString() + "</color>";
                ShieldRecoverTime.transform.Find("down").gameObject.SetActive(true);
            }
            else
            {
                ShieldRecoverTime.text = "<color=green>" + ((int)newAttr.ShieldRecoverTime).ToString() + "</color>";
                ShieldRecoverTime.transform.Find("up").gameObject.SetActive(true);
            }

        }

    }

    /// <summary>
    /// Clears the gun marker and the selection frames of the page and of both bags.
    /// </summary>
    private void HideAllSelectFrame()
    {
        SelectedGunFrame.SetActive(false);
        SelectFrame.gameObject.SetActive(false);
        equimentBag.SelectFrame.gameObject.SetActive(false);
        partBag.SelectFrame.gameObject.SetActive(false);
    }

    /// <summary>
    /// Builds the attributes that would result from wearing EquipmentGUID in the slot named by
    /// OnClickEquimentType, keeping the current gun and the other two worn GUIDs. Any other type
    /// returns null.
    /// </summary>
    private PlayerAttrData GetPlayerAttrData(string EquipmentGUID)
    {
        PlayerAttrData tmpPlayerAttData = null;
        switch (OnClickEquimentType)
        {
            case E_PackageType.glasses:
                tmpPlayerAttData = Datapool.me.GetPlayerAttribute(Datapool.me.SelectGunId, EquipmentGUID, PlayerDataInfo.me.EquipSafeCoverGUID, PlayerDataInfo.me.EquipClosingGUID);
                break;
            case E_PackageType.safecover:
                tmpPlayerAttData = Datapool.me.GetPlayerAttribute(Datapool.me.SelectGunId, PlayerDataInfo.me.EquipGlassingGUID, EquipmentGUID, PlayerDataInfo.me.EquipClosingGUID);
                break;
            case E_PackageType.clothing:
                tmpPlayerAttData = Datapool.me.GetPlayerAttribute(Datapool.me.SelectGunId, PlayerDataInfo.me.EquipGlassingGUID, PlayerDataInfo.me.EquipSafeCoverGUID, EquipmentGUID);
                break;
        }
        return tmpPlayerAttData;
    }

    //属性数值效果
    public void ShowNumEffect()
    {
        // Each changed stat calls LerpNum, and each call advances TimeIncrement, so with three
        // changed stats the counter moves three steps per frame. Values are cast to int before
        // interpolation, and no arrows are shown during the animation.
        if (oldAttrForNumEffect.Hp != newAttrForNumEffect.Hp)
        {
            if (oldAttrForNumEffect.Hp > newAttrForNumEffect.Hp)
            {
                Hp.text = "<color=red>" + (((int)LerpNum((int)oldAttrForNumEffect.Hp, (int)newAttrForNumEffect.Hp))).ToString() + "</color>";
            }
            else
            {
                Hp.text = "<color=green>" + (((int)LerpNum((int)oldAttrForNumEffect.Hp, (int)newAttrForNumEffect.Hp))).ToString() + "</color>";
            }
        }

        if (oldAttrForNumEffect.Defense != newAttrForNumEffect.Defense)
        {
            if (oldAttrForNumEffect.Defense > newAttrForNumEffect.Defense)
            {
                Defense.text = "<color=red>" + (((int)LerpNum((int)oldAttrForNumEffect.Defense, (int)newAttrForNumEffect.Defense))).ToString() + "</color>";
            }
            else
            {
                Defense.text = "<color=green>" + (((int)LerpNum((int)oldAttrForNumEffect.Defense, (int)newAttrForNumEffect.Defense))).ToString() + "</color>";
            }
        }

        if (oldAttrForNumEffect.Attack != newAttrForNumEffect.Attack)
        {
            if (oldAttrForNumEffect.Attack > newAttrForNumEffect.Attack)
            {
                Attack.text = "<color=red>" + (((int)LerpNum((int)oldAttrForNumEffect.Attack, (int)newAttrForNumEffect.Attack))).ToString() + "</color>";
            }
            else
            {
                Attack.text = "<color=green>" + (((int)LerpNum((int)oldAttrForNumEffect.Attack, (int)newAttrForNumEffect.Attack))).ToString() + "</color>";
            }
        }

        // As in ContrastShowArrow, a falling reload time is drawn green.
        if (oldAttrForNumEffect.ReloadTime != newAttrForNumEffect.ReloadTime)
        {
            if (oldAttrForNumEffect.ReloadTime > newAttrForNumEffect.ReloadTime)
            {
                ReloadTime.text = "<color=green>" + (((int)LerpNum((int)oldAttrForNumEffect.ReloadTime, (int)newAttrForNumEffect.ReloadTime))).ToString() + "</color>";
            }
            else
            {
                ReloadTime.text = "<color=red>" + (((int)LerpNum((int)oldAttrForNumEffect.ReloadTime, (int)newAttrForNumEffect.ReloadTime))).ToString() + "</color>";
            }
        }

        if (oldAttrForNumEffect.BulletNumber != newAttrForNumEffect.BulletNumber)
        {
            if (oldAttrForNumEffect.BulletNumber > newAttrForNumEffect.BulletNumber)
            {
                BulletNumber.text = "<color=red>" + (((int)LerpNum((int)oldAttrForNumEffect.BulletNumber, (int)newAttrForNumEffect.BulletNumber))).ToString() + "</color>";
            }
            else
            {
                BulletNumber.text = "<color=green>" + (((int)LerpNum((int)oldAttrForNumEffect.BulletNumber, (int)newAttrForNumEffect.BulletNumber))).ToString() + "</color>";
            }
        }

        if (oldAttrForNumEffect.DoubleHitRate != newAttrForNumEffect.DoubleHitRate)
        {
            if (oldAttrForNumEffect.DoubleHitRate > newAttrForNumEffect.DoubleHitRate)
            {
                DoubleHitRate.text = "<color=red>" + (((int)LerpNum((int)oldAttrForNumEffect.DoubleHitRate, (int)newAttrForNumEffect.DoubleHitRate))).ToString() + "%</color>";
            }
            else
            {
                DoubleHitRate.text = "<color=green>" + (((int)LerpNum((int)oldAttrForNumEffect.DoubleHitRate, (int)newAttrForNumEffect.DoubleHitRate))).ToString() + "%</color>";
            }
        }

        if (oldAttrForNumEffect.DoubleHitNumber != newAttrForNumEffect.DoubleHitNumber)
        {
            if (oldAttrForNumEffect.DoubleHitNumber > newAttrForNumEffect.DoubleHitNumber)
            {
                DoubleHitNumber.text = "<color=red>" + (((int)LerpNum((int)oldAttrForNumEffect.DoubleHitNumber, (int)newAttrForNumEffect.DoubleHitNumber))).ToString() + "%</color>";
            }
            else
            {
                DoubleHitNumber.text = "<color=green>" + (((int)LerpNum((int)oldAttrForNumEffect.DoubleHitNumber, (int)newAttrForNumEffect.DoubleHitNumber))).ToString() + "%</color>";
            }
        }

        if ((int)oldAttrForNumEffect.Shield != (int)newAttrForNumEffect.Shield)
        {
            if ((int)oldAttrForNumEffect.Shield > (int)newAttrForNumEffect.Shield)
            {
                ShieldMax.text = "<color=red>" + (((int)LerpNum((int)oldAttrForNumEffect.Shield, (int)newAttrForNumEffect.Shield))).ToString() + "</color>";
            }
            else
            {
                ShieldMax.text = "<color=green>" + (((int)LerpNum((int)oldAttrForNumEffect.Shield, (int)newAttrForNumEffect.Shield))).ToString() + "</color>";
            }
        }

        if (oldAttrForNumEffect.ShieldRecoverTime != newAttrForNumEffect.ShieldRecoverTime)
        {
            if (oldAttrForNumEffect.ShieldRecoverTime > newAttrForNumEffect.ShieldRecoverTime)
            {
                ShieldRecoverTime.text = "<color=red>" + (((int)LerpNum((int)oldAttrForNumEffect.ShieldRecoverTime, (int)newAttrForNumEffect.ShieldRecoverTime))).ToString() + "</color>";
            }
            else
            {
                ShieldRecoverTime.text = "<color=green>" + (((int)LerpNum((int)oldAttrForNumEffect.ShieldRecoverTime, (int)newAttrForNumEffect.ShieldRecoverTime))).ToString() + "</color>";
            }

        }

    }

    /// <summary>
    /// TimeIncrement is advanced before the lerp, so the first frame already moves. Mathf.Lerp
    /// clamps its factor to 0..1, and the result is truncated: start 100, end 200 and factor 0.333
    /// give 133.3, returned as 133.
    /// </summary>
    private int LerpNum(int startNum, int endNum)
    {
        TimeIncrement += NumChangeSpeed * Time.deltaTime;
        return (int)Mathf.Lerp(startNum, endNum, TimeIncrement);
    }
}
