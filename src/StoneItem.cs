/*
 * Backs each stone cell, in the bag or among the equipped cells, and holds the package data for
 * the stone it shows in info. Clicking a cell with info writes the stone's name, description,
 * type, attribute and icon into the jewel page reached through Startup.me, makes this cell the
 * selection there, and runs that page's compose, lock, cell-unlock, equip and star checks in
 * order. Clicking an empty cell shows a message about the cell instead. Refresh and ClearData set
 * and reset the cell's image, stars and info.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 玉石类 
/// </summary>
public class StoneItem : MonoBehaviour
{
    //图片
    public Image img;
    //玉石星级的显示 记录星数
    public Image Star;
    //五星时的星级显示
    public GameObject Star5;
    //这个数据 保存运行时算出来的
    public PackageItemData info;

    // Use this for initialization
    void Start ()
    {
		
	}

    /// <summary>
    /// 玉石格子类，点击事件
    /// </summary>
    public void OnClick()
    {
        // A cell with info shows that stone; an empty cell falls to the cell messages below.
        if (info != null)
        {
            //打开详情面板
            Startup.me.UpGradePage.SetJewelPage.StoneDetail.SetActive(true);
            // Stone types 1–3 each tint the four detail texts a different colour; other types
            // leave those texts as they were.
            switch (info.store.StoneType)
            {
                case 1:
                    Startup.me.UpGradePage.SetJewelPage.StoneName.text = "<color=#F6C437FF>" + GUtil.GetLanguageString(info.store.Name) + "</color>";
                    Startup.me.UpGradePage.SetJewelPage.StoneDesc.text = "<color=#F6C437FF>" + GUtil.GetLanguageString(info.store.Desc) + "</color>";
                    Startup.me.UpGradePage.SetJewelPage.SkillTypeText.text = "<color=#F6C437FF>" + Contant.GetStoneType(info.store.StoneType) + "</color>";
                    // Attr1 is multiplied by 100 and shown with a percent sign after the attribute
                    // name.
                    Startup.me.UpGradePage.SetJewelPage.Attribute.text = "<color=#F6C437FF>" + Contant.GetAttributeType((E_AttributeType)info.AttrType1) + " +" + (info.Attr1 * 100f) +"%</color>";
                    break;
                case 2:
                    Startup.me.UpGradePage.SetJewelPage.StoneName.text ="<color=#21F6EEFF>" + GUtil.GetLanguageString(info.store.Name) + "</color>";
                    Startup.me.UpGradePage.SetJewelPage.StoneDesc.text = "<color=#21F6EEFF>" + GUtil.GetLanguageString(info.store.Desc) + "</color>";
                    Startup.me.UpGradePage.SetJewelPage.SkillTypeText.text = "<color=#21F6EEFF>" + Contant.GetStoneType(info.store.StoneType) + "</color>";
                    Startup.me.UpGradePage.SetJewelPage.Attribute.text = "<color=#21F6EEFF>" + Contant.GetAttributeType((E_AttributeType)info.AttrType1) + " +" + (info.Attr1 * 100f) +"%</color>";
                    break;
                case 3:
                    Startup.me.UpGradePage.SetJewelPage.StoneName.text = "<color=#6CF471FF>" + GUtil.GetLanguageString(info.store.Name) + "</color>";
                    Startup.me.UpGradePage.SetJewelPage.StoneDesc.text ="<color=#6CF471FF>" + GUtil.GetLanguageString(info.store.Desc) + "</color>";
                    Startup.me.UpGradePage.SetJewelPage.SkillTypeText.text = "<color=#6CF471FF>" + Contant.GetStoneType(info.store.StoneType) + "</color>";
                    Startup.me.UpGradePage.SetJewelPage.Attribute.text = "<color=#6CF471FF>" + Contant.GetAttributeType((E_AttributeType)info.AttrType1) + " +" + (info.Attr1 * 100f) +"%</color>";
                    break;
            }
            // The matching-gun text is set for every type, outside the colour switch.
            Startup.me.UpGradePage.SetJewelPage.AttributeType.text = Contant.GetStoneMatchGunType(info.store.GunType);
            Startup.me.UpGradePage.SetJewelPage.StoneDetailImg.sprite = Resources.Load<Sprite>(info.store.IconPath);
            Startup.me.UpGradePage.SetJewelPage.StoneDetailImg.gameObject.SetActive(true);
            //记录当前选中的玉石
            Startup.me.UpGradePage.SetJewelPage.CurrentStone = info;
            //位置选择框 的位置
            Startup.me.UpGradePage.SetJewelPage.SetSelectedEffect(this.transform);
            //检测消耗能否合成 修改 按钮的可用状态
            Startup.me.UpGradePage.SetJewelPage.CheckIsCanCompose();
            //检测是否锁定玉石 修改 锁定图标的显示状态 
            Startup.me.UpGradePage.SetJewelPage.CheckIsLock();
            //检测 格子玉石这个的类型 溶解消耗需求 等级需求
            if (Startup.me.UpGradePage.SetJewelPage.CheckStoneCellIsLock(info.store.StoneType))
            {
                //修改装配按钮 与 拆卸按钮 的显示状态
                Startup.me.UpGradePage.SetJewelPage.CheckIsEquipped();
            }
            // Star display runs last, whatever the cell-unlock check returned.
            Startup.me.UpGradePage.SetJewelPage.DisplaySelectedStoneStar();
        }
        else
        {
            // Empty cells under a parent named StoneCell ignore clicks.
            if(transform.parent.name == "StoneCell")
                return;
            // For an empty cell, the text depends on whether this cell's Lock child is active.
            if (transform.Find("Lock").gameObject.activeInHierarchy)
            {
                Startup.me.UpGradePage.SetJewelPage.AttributeType.text = "<color=white>" + GUtil.GetLanguageString(266) + "</color>";
            }
            else
            {
                Startup.me.UpGradePage.SetJewelPage.AttributeType.text = "<color=white>" + GUtil.GetLanguageString(719) + "</color>";
            }
            // Sets the description by matching this object's name to an equipped cell; bag cells
            // match none and leave it unchanged.
            ShowCellTypeMessage(gameObject.name);
            Startup.me.UpGradePage.SetJewelPage.SkillTypeText.text = "";
            Startup.me.UpGradePage.SetJewelPage.StoneName.text = "";
            Startup.me.UpGradePage.SetJewelPage.Attribute.text = "";
            Startup.me.UpGradePage.SetJewelPage.StoneDetailImg.gameObject.SetActive(false);
        }
    }

    public void ShowCellTypeMessage(string name)
    {
        // Stays -1 when no equipped cell has this name, and the switch then does nothing.
        int Type = -1;
        for (int i = 0; i < Startup.me.UpGradePage.SetJewelPage.EquippedStone.Length; i++)
        {
            if (Startup.me.UpGradePage.SetJewelPage.EquippedStone[i].name == name)
            {
                Type = i;
                break;
            }
        }
        switch (Type)
        {
            case 0:
                Startup.me.UpGradePage.SetJewelPage.StoneDesc.text = GUtil.GetLanguageString(716);
                break;
            case 1:
                Startup.me.UpGradePage.SetJewelPage.StoneDesc.text = GUtil.GetLanguageString(717);
                break;
            case 2:
                Startup.me.UpGradePage.SetJewelPage.StoneDesc.text = GUtil.GetLanguageString(718);
                break;
        }
    }

    /// <summary>
    /// Sets info before reading its store record, so ItemInfo must not be null.
    /// </summary>
    public void Refresh(PackageItemData ItemInfo)
    {//刷新背包格子上玉石的 贴图
        info = ItemInfo;
        Sprite StonePic = Resources.Load<Sprite>(info.store.CellIncoPath);
        img.sprite = StonePic;
        img.SetNativeSize();
        img.gameObject.SetActive(true);
        DisplayStar(info.store.Star);
    }

    /// <summary>
    /// 玉石星级显示
    /// </summary>
    public void DisplayStar(int StarNumber)
    {
        // Quarter fills for 1–4 stars, e.g. 2 stars gives 0.5; 5 stars hides the fill image and
        // shows Star5 instead.
        switch (StarNumber)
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
    }

    /// <summary>
    /// 取消玉石星级显示
    /// </summary>
    public void HideStar()
    {
        // Undoes both DisplayStar paths: empty fill, fill image visible, five-star object hidden.
        Star.fillAmount = 0f;
        Star.gameObject.SetActive(true);
        Star5.SetActive(false);
    }

    /// <summary>
    /// 清除格子图标上的玉石数据
    /// </summary>
    public void ClearData()
    {
        // Clearing info marks the cell empty for OnClick, SearchStoneBagIndex and the
        // equipped-slot checks.
        info = null;
        //背景图为空
        img.sprite = null;
        //隐藏背景图片
        img.gameObject.SetActive(false);
        HideStar();
    }
}
