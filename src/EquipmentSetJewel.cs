/*
 * Drives the gun jewel panel: a paged bag of unequipped stones, three equipped cells gated by the
 * gun's star, and a detail panel for the selected stone. Enabling the panel rebuilds the bag page
 * and equipped cells from Datapool for gun id, then selects a stone through StoneItem.OnClick,
 * which writes the detail texts and sets CurrentStone and CurrentSelected here. The button
 * handlers read that shared selection, change Datapool and then rebuild or clear cells.
 * CurrentStone must be non-null before CheckIsEquipped, CheckIsLock, CheckIsCanCompose and the
 * confirm handlers run, as they read it without a check.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
/// <summary>
/// 宝玉界面类
/// </summary>
public class EquipmentSetJewel : MonoBehaviour
{
    /// <summary>
    /// Gun whose star level, slots and stone list every Datapool lookup on this panel uses.
    /// </summary>
    [HideInInspector]
    public int id;//枪支ID
                  //记录当前选中的玉石
    public PackageItemData CurrentStone;
    //记录当前选中的玉石格子
    public Transform CurrentSelected;
    //所有玉石格子
    public Image[] StoneBag;
    //装备在枪支上的玉石格子
    public Image[] EquippedStone;
    //玉石名称文本
    public Text StoneName;
    //玉石描述文本
    public Text StoneDesc;
    //玉石属性文本
    public Text Attribute;
    //玉石适配属性文本
    public Text AttributeType;
    //溶解时 需要原石数量文本
    public Text NeedRoughStoneText;
    //玉石技能类型文本
    public Text SkillTypeText;
    //玉石图片
    public Image StoneDetailImg;
    //溶解弹窗界面;
    public GameObject DecomposeDialog;
    //合成弹窗界面
    public GameObject ComposeDialog;
    //解锁关卡格子 提示弹窗
    public GameObject UnLockStoneCellDialog;
    //当前选中的玉石为5星星级时
    public GameObject SelectedStoneStar5;
    //当前选中玉石的星级 资源
    public Image SelectedStoneStar;
    //当前选中框的位置 通过设置父类该表实现 锚定
    public RectTransform SelectedFrame;
    //记录当前分页页码 
    public int CurrentPageNum = 1;
    //当前的分页图标
    public RectTransform CurrentPageIcon;
    //所有的分页容器
    public RectTransform[] PageList;
    //装配 按钮
    public Button Btn_Inlay;
    //拆卸 按钮
    public Button Btn_Disassemble;
    //溶解 按钮
    public Button Btn_Decompose;
    //合成 按钮
    public Button Btn_Compose;
    //选中玉石的 锁定按钮
    public Image Btn_Lock;
    //由于等级不足时 的无法操作提示图片
    public GameObject CanNotPutOn;
    //未选中状态时 的玉石背包分类描述
    public GameObject StoneDetail;

    // Use this for initialization
    void Start()
    {

    }

    /// <summary>
    /// Order matters: the bag page and equipped cells must be filled before the auto-select loop
    /// below, which looks for a cell whose StoneItem.info is set.
    /// </summary>
    void OnEnable()
    {
        InitStonePackage();
        //初始化装备界面上的 格子玉石
        InitEquStoneCell();
        //加载玉石格子上已装备的玉石数据
        if (Datapool.me.GetGunStar(id) > 1)
        {
            // At star 1 every equipped cell is locked, so stored slots are only loaded from star 2
            // up.
            LoadStoneEquipped();
        }
        //设置当前分页图标 放置在指定的页码容器下
        CurrentPageIcon.SetParent(PageList[CurrentPageNum - 1]);
        //将其图标的位置 设置为本地坐标的 0点 实现锚定
        CurrentPageIcon.localPosition = new Vector3(0, 0, 0);
        //选中枪支激活时 自动选择 第一个有玉石的格子 
        for (int i = 0; i < EquippedStone.Length; i++)
        {
            // Picks the first equipped cell holding a stone; its OnClick fills the detail panel
            // and sets CurrentStone through this page.
            if (EquippedStone[i].GetComponent<StoneItem>().info != null)
            {
                EquippedStone[i].GetComponent<StoneItem>().OnClick();
                // Returning here keeps the bag fallback below from replacing that selection; the
                // fallback clicks bag slot 0 even when it is empty, which shows the empty-cell
                // text instead.
                return;
            }
        }
        //如果 装备格子上 并没有玉石 那么 就选择背包第一格 
        StoneBag[0].GetComponent<StoneItem>().OnClick();
    }

    /// <summary>
    /// Unequipped stones for the gun, in the order GetStoreList returns them; bag slot indexes map
    /// onto this list by page.
    /// </summary>
    List<PackageItemData> storeInfo = new List<PackageItemData>();
    /// <summary>
    /// Holds the list GetStoreList returns; only used while filtering into storeInfo.
    /// </summary>
    List<PackageItemData> NotEquipStoneList = new List<PackageItemData>();
    /// <summary>
    /// 初始化背包数据
    /// </summary>
    public void InitStonePackage()
    {
        //初始化玉石背包
        ClearBag();
        // Both lists are rebuilt on every call, so each call reflects Datapool as it is at that
        // moment.
        storeInfo.Clear();
        NotEquipStoneList.Clear();
        NotEquipStoneList = Datapool.me.GetStoreList(id);
        for (int i = 0; i < NotEquipStoneList.Count; i++)
        {
            // Stones flagged as equipped are skipped, so the bag lists only unequipped ones.
            if (!Datapool.me.GetPackageItemEquip(E_PackageType.stone, NotEquipStoneList[i].index))
            {
                storeInfo.Add(NotEquipStoneList[i]);
            }
        }
        // Hides the empty-selection detail view; StoneItem.OnClick turns it back on when a stone
        // is picked.
        StoneDetail.SetActive(false);
        //可用容量
        int JewelCapacity = Datapool.me.GetPackageUsableNumber(E_PackageType.stone);
        //玉石个数
        int Jewelcount = storeInfo.Count;
        //计数
        int Startindex = (CurrentPageNum - 1) * StoneBag.Length;
        // Counts filled slots; since filled slots form a prefix of the page, it equals i whenever
        // it is used, so slot i gets storeInfo[Startindex + i].
        int Num_Temp = 0;
        // Each slot on the page gets the stone at Startindex + i and a lock flag by capacity.
        // Example with 20 slots, page 2, 25 unequipped stones and capacity 30: Startindex is 20,
        // slots 0–4 show stones 20–24, slots 0–9 (indexes 20–29) are unlocked and slots 10–19 show
        // their Lock child.
        for (int i = 0; i < StoneBag.Length; i++)
        {
            int stoneIndex_temp = Startindex + i;
            //如果索引大于玉石总数量 那么不设置 玉石材质
            if (stoneIndex_temp < Jewelcount)
            {
                StoneBag[Num_Temp].GetComponent<StoneItem>().Refresh(storeInfo[stoneIndex_temp]);
                Num_Temp++;
            }
            //小于 玉石背包容量 快捷方式解锁
            if (stoneIndex_temp < JewelCapacity)
            {
                // Lock tracks capacity, not contents: a slot can be unlocked and empty, and a slot
                // past capacity is still filled if a stone falls at its index.
                StoneBag[i].transform.Find("Lock").gameObject.SetActive(false);
            }
            else
            {
                StoneBag[i].transform.Find("Lock").gameObject.SetActive(true);
            }
        }
    }
    /// <summary>
    /// 初始化 装备栏 状态
    /// </summary>
    public void InitEquStoneCell()
    {
        // Clears equipped cells first; the switch below only sets the Lock and UI_Plus children,
        // and LoadStoneEquipped fills stones afterwards.
        ClearEquippedStone();
        //根据枪的星级进行初始化
        switch (Datapool.me.GetGunStar(id))
        {
            // Star level n unlocks the first n-1 cells (three at most) and shows the plus on each
            // unlocked one; e.g. star 3 unlocks cells 0 and 1 and keeps cell 2 locked. Stars
            // outside 1–5 leave the icons as they were.
            case 1:
                SetEquStoneCellLockIconState(true, true, true);
                SetEquStoneCellPlucIcoState(false, false, false);
                break;
            case 2:
                SetEquStoneCellLockIconState(false, true, true);
                SetEquStoneCellPlucIcoState(true, false, false);
                break;
            case 3:
                SetEquStoneCellLockIconState(false, false, true);
                SetEquStoneCellPlucIcoState(true, true, false);
                break;
            case 4:
                SetEquStoneCellLockIconState(false, false, false);
                SetEquStoneCellPlucIcoState(true, true, true);
                break;
            // Star 5 matches star 4, since there are only three cells.
            case 5:
                SetEquStoneCellLockIconState(false, false, false);
                SetEquStoneCellPlucIcoState(true, true, true);
                break;
        }
    }
    /// <summary>
    /// 设置 装备栏 锁定图标的状态
    /// </summary>
    /// <param name="lock1"></param>
    /// <param name="lock2"></param>
    /// <param name="lock3"></param>
    public void SetEquStoneCellLockIconState(bool lock1, bool lock2, bool lock3)
    {
        // Expects at least three equipped cells, each with a child named Lock.
        EquippedStone[0].transform.Find("Lock").gameObject.SetActive(lock1);
        EquippedStone[1].transform.Find("Lock").gameObject.SetActive(lock2);
        EquippedStone[2].transform.Find("Lock").gameObject.SetActive(lock3);
    }
    /// <summary>
    /// 设置 装备栏 图标上的 +号状体啊
    /// </summary>
    /// <param name="plus1"></param>
    /// <param name="plus2"></param>
    /// <param name="plus3"></param>
    public void SetEquStoneCellPlucIcoState(bool plus1, bool plus2, bool plus3)
    {
        // Each equipped cell needs a UI_Plus child; the plus marks an unlocked cell that can take
        // a stone.
        EquippedStone[0].transform.Find("UI_Plus").gameObject.SetActive(plus1);
        EquippedStone[1].transform.Find("UI_Plus").gameObject.SetActive(plus2);
        EquippedStone[2].transform.Find("UI_Plus").gameObject.SetActive(plus3);
    }
    /// <summary>
    /// 加载枪支已装备玉石数据
    /// </summary>
    public void LoadStoneEquipped()
    {
        //清除之前的 信息 
        ClearEquippedStone();
        PackageItemData temp;
        GunDataInfo GunData = Datapool.me.GetGunData(id);
        // Slots 0–2 map to Solt1–Solt3 of the gun data, and each slot holds a stone GUID.
        for (int i = 0; i < 3; i++)
        {
            string a = null;
            switch (i)
            {
                case 0:
                    a = GunData.Solt1;
                    break;
                case 1:
                    a = GunData.Solt2;
                    break;
                case 2:
                    a = GunData.Solt3;
                    break;
            }
            // An empty or null slot string means no stone; that cell keeps the state
            // ClearEquippedStone left.
            if (!string.IsNullOrEmpty(a))
            {
                // Resolves the GUID to the stone's package data, whose store record supplies the
                // cell icon and star.
                temp = Datapool.me.GetStoneInfo(a);
                Sprite StonePic = Resources.Load<Sprite>(temp.store.CellIncoPath);
                //在格子上 添加玉石材质
                EquippedStone[i].transform.Find("StoneImg").GetComponent<Image>().sprite = StonePic;
                //激活图片
                EquippedStone[i].transform.Find("StoneImg").gameObject.SetActive(true);
                //关闭图片
                EquippedStone[i].transform.Find("UI_Plus").gameObject.SetActive(false);
                EquippedStone[i].GetComponent<StoneItem>().DisplayStar(temp.store.Star);
                // Setting info makes the cell clickable as a selected stone and lets OnEnable and
                // BtnEquipStone see that the slot is occupied.
                EquippedStone[i].GetComponent<StoneItem>().info = temp;
            }
        }
    }
    /// <summary>
    /// 下一个分页容器
    /// </summary>
    public void BtnNextPage()
    {
        // Page numbers run 1 to 5, so PageList needs at least five containers; the next-page
        // button does nothing on page 5.
        if (CurrentPageNum == 5)
        {
            return;
        }
        CurrentPageNum++;
        // Moves the page icon into the new page's container and zeroes its local position to sit
        // at that container's origin.
        CurrentPageIcon.SetParent(PageList[CurrentPageNum - 1]);
        CurrentPageIcon.localPosition = new Vector3(0, 0, 0);
        // Refills the bag for the new page, then drops the old selection since its cell may now
        // hold a different stone.
        InitStonePackage();
        //设置面板玉石数据为空
        ClearStoneData();
        SelectedFrame.gameObject.SetActive(false);
    }
    /// <summary>
    /// 上一个 分页容器
    /// </summary>
    public void BtnLastPage()
    {
        // Page 1 is the floor; otherwise this mirrors BtnNextPage.
        if (CurrentPageNum == 1)
        {
            return;
        }
        CurrentPageNum--;
        CurrentPageIcon.SetParent(PageList[CurrentPageNum - 1]);
        CurrentPageIcon.localPosition = new Vector3(0, 0, 0);
        InitStonePackage();
        //设置面板玉石数据为空
        ClearStoneData();
        SelectedFrame.gameObject.SetActive(false);
    }
    /// <summary>
    /// 清楚玉石背包
    /// </summary>
    private void ClearBag()
    {
        //遍历全部格子 清楚其信息
        for (int i = 0; i < StoneBag.Length; i++)
        {
            // Each bag cell's StoneItem is reset: info to null, image hidden, stars reset.
            StoneBag[i].GetComponent<StoneItem>().ClearData();
        }
    }
    /// <summary>
    /// 清除玉石 格子 上传的 玉石数据
    /// </summary>
    private void ClearEquippedStone()
    {
        // Clears every equipped cell; lock and plus icons are not touched here.
        for (int i = 0; i < EquippedStone.Length; i++)
        {
            EquippedStone[i].GetComponent<StoneItem>().ClearData();
        }
    }
    /// <summary>
    /// 选中玉石星级显示
    /// </summary>
    public void DisplaySelectedStoneStar()
    {
        // Nothing is shown or hidden when no stone is selected.
        if (CurrentStone != null)
        {
            SelectedStoneStar.gameObject.SetActive(true);
            SelectedStoneStar5.SetActive(false);
            // Stars 1–4 fill the star image by quarters (star 3 gives 0.75); star 5 swaps to the
            // separate five-star object. Other values keep the previous fill.
            switch (CurrentStone.store.Star)
            {
                case 1:
                    SelectedStoneStar.fillAmount = 0.25f;
                    break;
                case 2:
                    SelectedStoneStar.fillAmount = 0.5f;
                    break;
                case 3:
                    SelectedStoneStar.fillAmount = 0.75f;
                    break;
                case 4:
                    SelectedStoneStar.fillAmount = 1f;
                    break;
                case 5:
                    SelectedStoneStar.gameObject.SetActive(false);
                    SelectedStoneStar5.SetActive(true);
                    break;
            }
        }
    }
    /// <summary>
    /// 检测 玉石格子是否是 解锁状态
    /// </summary>
    /// <param name="stoneType"></param>
    /// <returns></returns>
    public bool CheckStoneCellIsLock(int stoneType)
    {
        // True means the gun's star is high enough for the cell matching stoneType: type k needs
        // star k+1 or more, e.g. type 2 needs star 3. Types other than 1–3 return false without
        // changing any button.
        bool status = false;
        switch (stoneType)
        {
            // On failure, hides both equip and remove buttons and shows CanNotPutOn with a
            // localized message chosen per stone type.
            case 1:
                if (Datapool.me.GetGunStar(id) < 2)
                {
                    status = false;
                    Btn_Inlay.gameObject.SetActive(false);
                    Btn_Disassemble.gameObject.SetActive(false);
                    CanNotPutOn.SetActive(true);
                    CanNotPutOn.transform.Find("Text").GetComponent<Text>().text = GUtil.GetLanguageString(425);
                }
                else
                {
                    status = true;
                }
                break;
            case 2:
                if (Datapool.me.GetGunStar(id) < 3)
                {
                    status = false;
                    Btn_Inlay.gameObject.SetActive(false);
                    Btn_Disassemble.gameObject.SetActive(false);
                    CanNotPutOn.SetActive(true);
                    CanNotPutOn.transform.Find("Text").GetComponent<Text>().text = GUtil.GetLanguageString(426);
                }
                else
                {
                    status = true;
                }
                break;
            case 3:
                if (Datapool.me.GetGunStar(id) < 4)
                {
                    status = false;
                    Btn_Inlay.gameObject.SetActive(false);
                    Btn_Disassemble.gameObject.SetActive(false);
                    CanNotPutOn.SetActive(true);
                    CanNotPutOn.transform.Find("Text").GetComponent<Text>().text = GUtil.GetLanguageString(427);
                }
                else
                {
                    status = true;
                }
                break;
        }
        // On success only the equip button is forced on; the remove button is left for
        // CheckIsEquipped, which StoneItem.OnClick calls next.
        if (status)
        {
            CanNotPutOn.SetActive(false);
            Btn_Inlay.gameObject.SetActive(true);
        }
        return status;
    }
    /// <summary>
    /// 检测 选中的玉石是否已经装配 设置 装配与拆卸按钮的激活状态
    /// </summary>
    public void CheckIsEquipped()
    {
        // Equipped stones show the remove button and cannot be dissolved; unequipped ones can.
        // CurrentStone must not be null.
        if (Datapool.me.GetPackageItemEquip(E_PackageType.stone, CurrentStone.index))
        {
            Btn_Disassemble.gameObject.SetActive(true);
            Btn_Decompose.interactable = false;
        }
        else
        {
            Btn_Disassemble.gameObject.SetActive(false);
            Btn_Decompose.interactable = true;
        }
    }
    /// <summary>
    /// 锁定按钮 点击事件
    /// </summary>
    public void BtnLock()
    {
        //如果 选中装备为空 则返回
        if (CurrentStone == null)
        {
            // With no selection there is no index to toggle.
            return;
        }
        //如果 已锁定 则 解锁
        if (Datapool.me.GetPackageItemLocked(E_PackageType.stone, CurrentStone.index))
        {
            //修改 当前选中玉石的锁定状态 为false
            Datapool.me.SetPackageItemLocked(E_PackageType.stone, CurrentStone.index, false);
            // 修改 界面 锁定图标 的显示状态 将 设置锁定状态的图片设为可见
            Btn_Lock.transform.Find("Lock_No").gameObject.SetActive(true);
            //将 设置 解锁状态的图片 设置为不可见
            Btn_Lock.transform.Find("Lock_Yes").gameObject.SetActive(false);
        }
        //反之 将 解锁的玉石 设置为 锁定的状态
        else
        {
            //修改 当前选中玉石的锁定状态 为True
            Datapool.me.SetPackageItemLocked(E_PackageType.stone, CurrentStone.index, true);
            // 修改 界面 锁定图标 的显示状态 将 设置锁定状态的图片设为不可见
            Btn_Lock.transform.Find("Lock_No").gameObject.SetActive(false);
            //将 设置 解锁状态的图片 设置为可见
            Btn_Lock.transform.Find("Lock_Yes").gameObject.SetActive(true);
        }
        //检测 当前锁定的玉石
        CheckIsLock();
    }
    /// <summary>
    /// 检测当前选中的玉石 是否为锁定状态
    /// </summary>
    public void CheckIsLock()
    {
        // Icons and the dissolve button are derived from stored state, so BtnLock calls this after
        // toggling and the result matches Datapool. Dissolve is enabled only when the stone is
        // neither locked nor equipped.
        if (Datapool.me.GetPackageItemLocked(E_PackageType.stone, CurrentStone.index))
        {
            //锁定状态  修改图标状态 
            Btn_Lock.transform.Find("Lock_No").gameObject.SetActive(false);
            Btn_Lock.transform.Find("Lock_Yes").gameObject.SetActive(true);
            //设置 溶解按钮不可用
            Btn_Decompose.interactable = false;
        }
        else
        {
            //修改图标状态
            Btn_Lock.transform.Find("Lock_No").gameObject.SetActive(true);
            Btn_Lock.transform.Find("Lock_Yes").gameObject.SetActive(false);
            //未装备时 设置溶解按钮为可用状态
            Btn_Decompose.interactable = !Datapool.me.GetPackageItemEquip(E_PackageType.stone, CurrentStone.index);
        }
    }
    /// <summary>
    /// 检测当前选中的玉石 是否可以合成
    /// </summary>
    public void CheckIsCanCompose()
    {
        // Compose needs AddStarNumber rough stones; e.g. holding 3 with 5 needed disables the
        // button and shows 5 in red rich-text markup.
        if (Datapool.me.RoughStore < CurrentStone.store.AddStarNumber)
        {
            Btn_Compose.interactable = false;
            NeedRoughStoneText.text = "<color=#FF0000FF>" + CurrentStone.store.AddStarNumber.ToString() + "</color>";
        }
        else
        {
            Btn_Compose.interactable = true;
            NeedRoughStoneText.text = CurrentStone.store.AddStarNumber.ToString();

        }
    }
    /// <summary>
    /// 设置选择框显示 并且设置其位置
    /// </summary>
    /// <param name="target"></param>
    public void SetSelectedEffect(Transform target)
    {
        // Stores the clicked cell so confirm-dissolve can clear it later.
        CurrentSelected = target;
        SelectedFrame.gameObject.SetActive(true);
        SelectedFrame.SetParent(target);
        // As first sibling the frame draws before the cell's other children, so it sits behind the
        // stone image.
        SelectedFrame.SetAsFirstSibling();
        // Zeroing local position centres the frame on the cell's pivot.
        SelectedFrame.localPosition = new Vector3(0, 0, 0);
    }
    /// <summary>
    /// 溶解按钮
    /// </summary>
    public void BtnDecompose()
    {
        // The dialog opens only with a selection, which BtnComfirmDecompose relies on.
        if (CurrentStone != null)
        {
            DecomposeDialog.SetActive(true);
        }
        else
        {
            return;
        }
    }
    /// <summary>
    /// 确认溶解
    /// </summary>
    public void BtnComfirmDecompose()
    {
        // Counts the dissolve after the data change, then flushes before updating the UI.
        Datapool.me.DecomposeStore(CurrentStone.index);
        Datapool.me.DecomposeStoneCount++;
        Pref3.Flush();
        // Only the selected cell is cleared, not the whole bag, so the other stones keep their
        // places until the next rebuild; CurrentSelected must still be set.
        CloseDecomposeDialog();

        //设置 该格子为空
        CurrentSelected.GetComponent<StoneItem>().ClearData();
        //设置注视界面 没有数据
        ClearStoneData();
    }
    /// <summary>
    /// 关闭溶解弹窗
    /// </summary>
    public void CloseDecomposeDialog()
    {
        DecomposeDialog.SetActive(false);
    }
    /// <summary>
    /// 合成按钮
    /// </summary>
    public void BtnCompose()
    {
        if (CurrentStone != null)
        {
            ComposeDialog.SetActive(true);
        }
        else
        {
            return;
        }
    }
    /// <summary>
    /// 确认合成
    /// </summary>
    public void BtnComfirmCompose()
    {
        // Composes the selected stone in Datapool and flushes.
        Datapool.me.ComposeStore(CurrentStone.index);
        Pref3.Flush();

        //关闭合成弹窗
        CloseComposeDialog();
        //重新生成 玉石背包
        InitStonePackage();
        // Both the bag and equipped cells are reloaded because the composed stone may sit in
        // either; the selection is then cleared since its data changed.
        LoadStoneEquipped();
        ClearStoneData();
    }
    /// <summary>
    /// 关闭合成弹窗
    /// </summary>
    public void CloseComposeDialog()
    {
        ComposeDialog.SetActive(false);
    }
    /// <summary>
    /// 装备按钮
    /// </summary>
    public void BtnEquipStone()
    {
        if (CurrentStone != null)
        {
            // The new stone is flagged equipped before any cell changes.
            Datapool.me.SetPackageItemEquip(E_PackageType.stone, CurrentStone.index, true);
            // StoneType (1–3) picks the equipped cell at index StoneType - 1.
            int Stonetype = CurrentStone.store.StoneType;
            //如果 当前格子没有玉石
            if (EquippedStone[Stonetype - 1].GetComponent<StoneItem>().info == null)
            {
                // Empty cell: the stone's bag cell on this page, if found, is emptied; the
                // equipped cell's image is not set here, and LoadStoneEquipped, which
                // PutOnStoneAnimEvent calls, is what fills it.
                int BagIndex = SearchStoneBagIndex(CurrentStone.GUID);
                if (BagIndex != -1)
                {
                    StoneBag[BagIndex].GetComponent<StoneItem>().ClearData();
                }
            }
            else
            {
                // Occupied cell: the old stone is flagged unequipped and swaps places with the new
                // one.
                StoneItem temp = (EquippedStone[Stonetype - 1].GetComponent<StoneItem>());
                Datapool.me.SetPackageItemEquip(E_PackageType.stone, temp.info.index, false);
                //将现有的玉石 设置为未装备
                int BagIndex = SearchStoneBagIndex(CurrentStone.GUID);
                if (BagIndex != -1)
                {
                    // The old stone takes over the bag cell the new stone used; if the new stone
                    // is not on this page, the old one is not shown until the next rebuild.
                    StoneBag[BagIndex].GetComponent<StoneItem>().Refresh(temp.info);
                }
                // The equipped cell now shows and holds the new stone.
                temp.Refresh(CurrentStone);
            }
            // Records the GUID in the gun's slot for this type, the same slot LoadStoneEquipped
            // reads.
            Datapool.me.SetGunEquipStoreGUID(id, Stonetype, CurrentStone.GUID);
            // Starts the equip animation on that cell's StoneEquipmentAnim child.
            EquippedStone[Stonetype - 1].transform.Find("StoneEquipmentAnim").gameObject.SetActive(true);
            Pref3.Flush();
            SelectedFrame.gameObject.SetActive(false);
            // The selected stone is now equipped, so dissolve is disabled and the remove button
            // replaces the equip button.
            Btn_Decompose.interactable = false;
            Btn_Inlay.gameObject.SetActive(false);
            Btn_Disassemble.gameObject.SetActive(true);
        }
        else
        {
            return;
        }
    }
    public int SearchStoneBagIndex(string GUID)
    {
        // Scans only the cells of the current page; returns -1 when no cell holds that GUID.
        for (int i = 0; i < StoneBag.Length; i++)
        {
            if (StoneBag[i].GetComponent<StoneItem>().info != null && StoneBag[i].GetComponent<StoneItem>().info.GUID == GUID)
            {
                return i;
            }
        }
        return -1;
    }
    /// <summary>
    /// 拆卸按钮
    /// </summary>
    public void BtnDisassembly()
    {
        if (CurrentStone != null)
        {
            // Clears every slot field of the gun data that holds the selected GUID.
            GunDataInfo temp = Datapool.me.GetGunData(id);
            if (temp.Solt1 == CurrentStone.GUID)
            {
                temp.Solt1 = "";
            }
            if (temp.Solt2 == CurrentStone.GUID)
            {
                temp.Solt2 = "";
            }
            if (temp.Solt3 == CurrentStone.GUID)
            {
                temp.Solt3 = "";
            }
            Datapool.me.SetPackageItemEquip(E_PackageType.stone, CurrentStone.index, false);
            SelectedFrame.gameObject.SetActive(false);
            //激活格子图标
            EquippedStone[CurrentStone.store.StoneType - 1].transform.Find("UI_Plus").gameObject.SetActive(true);
            // Flushes after the data change, then rebuilds the bag and equipped cells so the
            // removed stone appears back in the bag.
            Pref3.Flush();
            //重新生成 玉石背包
            InitStonePackage();
            LoadStoneEquipped();
        }
        return;
    }

    /// <summary>
    /// 排序按钮
    /// </summary>
    public void BtnSort()
    {
        //刷新格子图标的显示
        InitStonePackage();
        //设置详情面板的数据为空
        ClearStoneData();
        //取消选中框架显示
        SelectedFrame.gameObject.SetActive(false);
        // Unlike ClearStoneData, this also drops CurrentSelected.
        CurrentStone = null;
        CurrentSelected = null;
    }
    /// <summary>
    /// 清空玉石详情面板数据 包括标志图片 名称 介绍 消耗 属性 技能
    /// </summary>
    public void ClearStoneData()
    {

        // With CurrentStone null, the button handlers that check it return early.
        CurrentStone = null;
        StoneName.text = "";
        StoneDesc.text = "";
        NeedRoughStoneText.text = "";
        AttributeType.text = "";
        Attribute.text = "";
        SkillTypeText.text = "";
        // Hides the frame and detail image but keeps CurrentSelected.
        SelectedFrame.gameObject.SetActive(false);
        StoneDetailImg.gameObject.SetActive(false);
    }
}
