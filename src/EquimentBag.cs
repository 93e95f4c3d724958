/*
 * Builds a paged grid of the items for the equipment type chosen on the equipment screen, leaving
 * out equipped items, and shows details of the selected one. InitEquimentBag pulls the items from
 * Datapool, keeps the unequipped ones and fills the current page's cells, locking cells past the
 * usable capacity. A clicked EquimentItem stores its item as CurrentSelectItem and calls
 * DisplaySelectedItemInfo, which writes attribute lines and picks the action buttons. The page
 * buttons change CurrentPageNum and rebuild the grid, which first blanks every cell so a shorter
 * page leaves no stale items.
 */
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class EquimentBag : MonoBehaviour
{
    /// <summary>
    /// Items actually shown in the grid: the entries of BagEqu that Datapool does not report as
    /// equipped, in the same order.
    /// </summary>
    public List<PackageItemData> EquInfo = new List<PackageItemData>();
    public List<PackageItemData> BagEqu = new List<PackageItemData>();
    /// <summary>
    /// Fixed set of cells reused on every page; its length is the page size.
    /// </summary>
    public EquimentItem[] EquimentCell;
    public Image EquimentImg;//装备大图预览
    public Image EquipmentImgBg;
    public Text EquimentLevelText;
    public Text EquimentNameText;
    /// <summary>
    /// Attribute line slots, filled front to back by GetEmptyIndex after ClearText blanks them.
    /// </summary>
    public Text[] EquiProprety;
    public Text SellCoinText;
    public Text EquipmentName;

    public GameObject CellPrice;
    public Button Btn_PutOn, Btn_Cell, Btn_Off;

    public PackageItemData CurrentSelectItem;
    public Transform CurrentSelectObj;

    /// <summary>
    /// One-based page number; page N shows EquInfo entries from (N-1) times the cell count.
    /// </summary>
    public int CurrentPageNum = 1;
    public RectTransform[] PageIconList;
    public RectTransform CurrentPageIcon;
    public RectTransform SelectFrame;

    private void Start()
    {

    }

    private void OnEnable()
    {

    }
    public void InitEquimentBag()
    {
        // Empty cells must be blanked here because the fill loop below only writes cells that
        // receive an item.
        ClearBag();
        EquInfo.Clear();
        BagEqu.Clear();
        BagEqu = Datapool.me.GetPackItemList(Startup.me.UI_Equipment.equimentType);
        for (int i = 0; i < BagEqu.Count; i++)
        {
            //过滤已佩戴装备
            if (!Datapool.me.GetPackageItemEquip(Startup.me.UI_Equipment.equimentType, BagEqu[i].index))
            {
                EquInfo.Add(BagEqu[i]);
            }
        }

        // Usable capacity in the same index space as offset, so cells at or past it are drawn
        // locked even when empty.
        int AllPackNum = Datapool.me.GetPackageUsableNumber(Startup.me.UI_Equipment.equimentType);

        int TotalNum = EquInfo.Count;
        // With 8 cells on page 2, PageStart is 8 and the cells show EquInfo[8] through
        // EquInfo[15].
        int PageStart = (CurrentPageNum - 1) * EquimentCell.Length;
        int index = 0;
        for (int i = 0; i < EquimentCell.Length; i++)
        {

            int offset = PageStart + i;
            // Filled cells always form a prefix of the page, so index stays equal to i whenever
            // this branch runs.
            if (offset < TotalNum)
            {
                EquimentCell[index].Init(EquInfo[offset], Startup.me.UI_Equipment.equimentType);
                //显示等级
                EquimentCell[index].LevelText.text = EquInfo[offset].equipment.Level.ToString();
                EquimentCell[index].transform.Find("LevelText").gameObject.SetActive(true);
                //显示new
                if (Datapool.me.GetPackageItemNew(Startup.me.UI_Equipment.equimentType, EquInfo[offset].index))
                {
                    EquimentCell[index].transform.Find("NewIcon").gameObject.SetActive(true);
                }
                index++;
            }

            // Continuing the example, if AllPackNum is 12, cells 0 to 3 of page 2 are unlocked and
            // cells 4 to 7 are locked.
            if (offset < AllPackNum)//容量够 无上锁
            {
                EquimentCell[i].transform.Find("Lock").gameObject.SetActive(false);
            }
            else//上锁
            {
                EquimentCell[i].transform.Find("Lock").gameObject.SetActive(true);
            }
        }
    }

    /// <summary>
    /// Resets every cell's data, icon, star display and the level, equipped and new markers; the
    /// Lock marker is left for InitEquimentBag to set.
    /// </summary>
    public void ClearBag()
    {
        for (int i = 0; i < EquimentCell.Length; i++)
        {
            EquimentCell[i].info = null;
            EquimentCell[i].EquipmentImg.sprite = null;
            EquimentCell[i].Star.fillAmount = 0;
            EquimentCell[i].Star5.gameObject.SetActive(false);
            EquimentCell[i].EquipmentImg.gameObject.SetActive(false);
            EquimentCell[i].transform.Find("LevelText").gameObject.SetActive(false);
            EquimentCell[i].transform.Find("EquippedIcon").gameObject.SetActive(false);
            EquimentCell[i].transform.Find("NewIcon").gameObject.SetActive(false);
        }
    }

    #region 主界面上装备信息
    /// <summary>
    /// Reads CurrentSelectItem, so a cell must set it before calling; attributes are written base
    /// first, then expanded ones.
    /// </summary>
    public void DisplaySelectedItemInfo()
    {
        // Blanking the slots first is what lets GetEmptyIndex hand out slots in order, starting at
        // 0.
        ClearText();
        Sprite sprite = Resources.Load<Sprite>(CurrentSelectItem.equipment.IconPath);
        EquimentImg.sprite = sprite;
        EquimentImg.SetNativeSize();
        EquimentLevelText.text = CurrentSelectItem.equipment.Level.ToString();
        EquimentNameText.text = GUtil.GetLanguageString(CurrentSelectItem.equipment.Name);
        // Base attribute lines are coloured by quality through SetTextColor; up to three are
        // shown, as many as BaseCount allows.
        if (CurrentSelectItem.equipment.BaseCount >= 1)
        {
            int index = GetEmptyIndex();
            EquiProprety[index].text = SetTextColor(CurrentSelectItem.equipment.Quality, Contant.GetAttributeType((E_AttributeType)CurrentSelectItem.AttrType1) + "  +" + Contant.IsAttributePercentType((E_AttributeType)CurrentSelectItem.AttrType1, CurrentSelectItem.Attr1));
            EquiProprety[index].transform.Find("text").gameObject.SetActive(true);
        }
        if (CurrentSelectItem.equipment.BaseCount >= 2)
        {
            int index = GetEmptyIndex();
            EquiProprety[index].text = SetTextColor(CurrentSelectItem.equipment.Quality, Contant.GetAttributeType((E_AttributeType)CurrentSelectItem.AttrType2) + "  +" + Contant.IsAttributePercentType((E_AttributeType)CurrentSelectItem.AttrType2, CurrentSelectItem.Attr2));
            EquiProprety[index].transform.Find("text").gameObject.SetActive(true);
        }
        if (CurrentSelectItem.equipment.BaseCount >= 3)
        {
            int index = GetEmptyIndex();
            EquiProprety[index].text = SetTextColor(CurrentSelectItem.equipment.Quality, Contant.GetAttributeType((E_AttributeType)CurrentSelectItem.AttrType3) + "  +" + Contant.IsAttributePercentType((E_AttributeType)CurrentSelectItem.AttrType3, CurrentSelectItem.Attr3));
            EquiProprety[index].transform.Find("text").gameObject.SetActive(true);
        }
        // Expanded attribute lines use one fixed colour regardless of quality, and up to two are
        // shown.
        if (CurrentSelectItem.equipment.ExpandCount >= 1)
        {
            int index = GetEmptyIndex();
            EquiProprety[index].text = ("<color=#29ECFDFF>" + Contant.GetAttributeType((E_AttributeType)CurrentSelectItem.AttrType4) + "  +" + Contant.IsAttributePercentType((E_AttributeType)CurrentSelectItem.AttrType4, CurrentSelectItem.Attr4) + "</color>");
            EquiProprety[index].transform.Find("text").gameObject.SetActive(true);
        }

        if (CurrentSelectItem.equipment.ExpandCount >= 2)
        {
            int index = GetEmptyIndex();
            EquiProprety[index].text = ("<color=#29ECFDFF>" + Contant.GetAttributeType((E_AttributeType)CurrentSelectItem.AttrType5) + "  +" + Contant.IsAttributePercentType((E_AttributeType)CurrentSelectItem.AttrType5, CurrentSelectItem.Attr5) + "</color>");
            EquiProprety[index].transform.Find("text").gameObject.SetActive(true);
        }

        SellCoinText.text = CurrentSelectItem.equipment.Coin.ToString();
        EquipmentName.text = GUtil.GetLanguageString(CurrentSelectItem.equipment.Name);
        // Button choice depends on OnClickEquimentType, which the clicked cell sets before this
        // method runs.
        CheckIsEquipped();
        Startup.me.UI_Equipment.CaluProperty(0, CurrentSelectItem.GUID, false);
    }

    private void ClearText()
    {
        for (int i = 0; i < EquiProprety.Length; i++)
        {
            EquiProprety[i].text = "";
            EquiProprety[i].transform.Find("text").gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// 获取为空的位置
    /// </summary>
    /// <returns></returns>
    private int GetEmptyIndex()
    {
        // Returns the first slot whose text is empty, or -1 once every slot is filled.
        for (int i = 0; i < EquiProprety.Length; i++)
        {
            if (EquiProprety[i].text == "")
            {
                return i;
            }
        }
        return -1;
    }

    /// <summary>
    /// Wraps content in a rich text colour tag for qualities 1 to 5 and returns null for any other
    /// quality.
    /// </summary>
    private string SetTextColor(int equipmentQuilty, string content)
    {
        switch (equipmentQuilty)
        {
            case 1:
                return "<color=white>" + content + "</color>";
            case 2:
                return "<color=#63FE01FF>" + content + "</color>";
            case 3:
                return "<color=#306AF3FF>" + content + "</color>";
            case 4:
                return "<color=#E06FF9FF>" + content + "</color>";
            case 5:
                return "<color=#F0A73CFF>" + content + "</color>";
        }
        return null;
    }
    #endregion
    public void CheckIsEquipped()
    {
        // An equipped item offers only the take-off button; an unequipped one offers put-on and
        // sell.
        if (Datapool.me.GetPackageItemEquip(Startup.me.UI_Equipment.OnClickEquimentType, CurrentSelectItem.index) == true)
        {
            Btn_PutOn.gameObject.SetActive(false);
            Btn_Cell.gameObject.SetActive(false);
            Btn_Off.gameObject.SetActive(true);
        }
        else
        {
            Btn_PutOn.gameObject.SetActive(true);
            Btn_Cell.gameObject.SetActive(true);
            Btn_Off.gameObject.SetActive(false);
        }
    }

    #region 换页相关
    /// <summary>
    /// Stops at page 1; the page indicator is re-parented under the icon for the new page and
    /// centred on it.
    /// </summary>
    public void BtnLastPage()
    {
        if (CurrentPageNum != 1)
        {
            CurrentPageNum--;
            InitEquimentBag();
            CurrentPageIcon.SetParent(PageIconList[CurrentPageNum - 1]);
            CurrentPageIcon.localPosition = new Vector3(0f, 0f, 0f);
        }
    }

    public void BtnNextPage()
    {
        // Page 5 is the last page, so PageIconList needs at least five entries for the
        // CurrentPageNum - 1 lookup.
        if (CurrentPageNum != 5)
        {
            CurrentPageNum++;
            InitEquimentBag();
            CurrentPageIcon.SetParent(PageIconList[CurrentPageNum - 1]);
            CurrentPageIcon.localPosition = new Vector3(0f, 0f, 0f);
        }
    }

    /// <summary>
    /// 重置页码
    /// </summary>
    public void ResetPageNumber()
    {
        CurrentPageNum = 1;
        // Indicator moves before the rebuild, so it is already on page 1 while the grid is
        // refilled.
        CurrentPageIcon.SetParent(PageIconList[CurrentPageNum - 1]);
        CurrentPageIcon.localPosition = new Vector3(0f, 0f, 0f);
        InitEquimentBag();
    }

    #endregion

    public void ShowSelectFrame(Transform target)
    {
        // Parenting to the clicked cell makes the frame follow it; first sibling draws it behind
        // the cell's other children, and zero local position centres it on the cell's pivot.
        SelectFrame.SetParent(target);
        SelectFrame.SetAsFirstSibling();
        SelectFrame.gameObject.SetActive(true);
        SelectFrame.localPosition = new Vector3(0f, 0f, 0f);
    }
}
