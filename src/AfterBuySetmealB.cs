/*
 * Plays a reveal of three equipment items, from the glasses, clothing and safecover package lists,
 * one after another, each with its sprite, name, level and attribute lines. ShowEquipment1 stores
 * the three package indexes and starts a chain in which each step triggers the next. Each item
 * gets an Invoke after 0.7 s, then a DOTween move of the icon into its slot, then a bounce scale
 * down to 1, and then a panel slide that calls the next item's Show method. After the third item
 * the close button appears, and BtnClose puts every panel and icon back into the starting layout
 * that the next reveal expects.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class AfterBuySetmealB : MonoBehaviour {

    [Header("眼镜")]
    public RectTransform Equip1;
    public Image Equip1Img;
    public Text[] PropertyList1;
    public Text Equip1Name;
    public RectTransform Equip1ImgPos;
    public Text LevelText1;

    [Header("衣服")]
    public RectTransform Equip2;
    public Image Equip2Img;
    public Text[] PropertyList2;
    public Text Equip2Name;
    public RectTransform Equip2ImgPos;
    public Text LevelText2;

    [Header("净化器")]
    public RectTransform Equip3;
    public Image Equip3Img;
    public Text[] PropertyList3;
    public Text Equip3Name;
    public RectTransform Equip3ImgPos;
    public Text LevelText3;

    [Header("光")]
    public GameObject Light;

    [Header("关闭按钮")]
    public GameObject Btn_Close;

    [Header("爆炸节点")]
    public Transform ParentNode;

    /// <summary>
    /// Package indexes saved by ShowEquipment1 for the later steps, which run from tween and Invoke
    /// callbacks that take no arguments.
    /// </summary>
    private int glassIndex;
    private int closingIndex;
    private int dunIndex;

    // Use this for initialization
    void Start () {
		
	}

    /// <summary>
    /// 关闭按钮
    /// </summary>
    public void BtnClose()
    {
        // Restores the starting state: Light is on, and each icon is moved back under ParentNode
        // at its center with scale 2, ready to tween from there into its slot on the next reveal.
        Light.SetActive(true);
        Equip1Img.transform.parent = ParentNode;
        Equip1Img.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, 0);
        Equip1Img.GetComponent<RectTransform>().localScale = new Vector3(2, 2, 2);

        Equip2Img.transform.parent = ParentNode;
        Equip2Img.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, 0);
        Equip2Img.GetComponent<RectTransform>().localScale = new Vector3(2, 2, 2);
        // Icons 2 and 3 are hidden until their Show step activates them again. Icon 1 is left
        // active because ShowEquipment1 never activates it.
        Equip2Img.gameObject.SetActive(false);

        Equip3Img.transform.parent = ParentNode;
        Equip3Img.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, 0);
        Equip3Img.GetComponent<RectTransform>().localScale = new Vector3(2, 2, 2);
        Equip3Img.gameObject.SetActive(false);

        // Panels start off to the left at x = -546. The slides later move them to 0 and, for the
        // first panel, on to 546.
        Equip1.anchoredPosition = new Vector2(-546, -2);
        Equip2.anchoredPosition = new Vector2(-546, -2);
        Equip3.anchoredPosition = new Vector2(-546, -2);

        Equip1.gameObject.SetActive(false);
        Equip2.gameObject.SetActive(false);
        Equip3.gameObject.SetActive(false);

        gameObject.SetActive(false);
    }


    public void ShowEquipment1(int glassIndex, int closingIndex, int dunIndex)
    {
        this.glassIndex = glassIndex;
        this.closingIndex = closingIndex;
        this.dunIndex = dunIndex;

        PackageItemData info = Datapool.me.GetPackageItemData(E_PackageType.glasses, glassIndex);
        Equip1Img.sprite = Resources.Load<Sprite>(info.equipment.IconPath);
        Equip1Name.text = GUtil.GetLanguageString(info.equipment.Name);
        LevelText1.text = info.equipment.Level.ToString();
        // The message uses the raw Name field, while the label above goes through
        // GUtil.GetLanguageString.
        Startup.me.ShowMessage("获得" + info.equipment.Name);

        SetEquipInfo(info, PropertyList1);

        // Invoke finds the method by its name string, so renaming AfterEquip1 breaks the chain
        // without a compile error. Light is not switched on here; it relies on BtnClose having
        // left it active.
        Invoke("AfterEquip1", 0.7f);
        
    }

    void AfterEquip1()
    {
        Light.SetActive(false);
        Equip1.gameObject.SetActive(true);
        // Setting transform.parent keeps the world position, so the icon starts where it sat under
        // ParentNode, and the tween to anchored (0,0) carries it into the center of Equip1ImgPos.
        Equip1Img.transform.parent = Equip1ImgPos;

        Equip1Img.GetComponent<RectTransform>().DOAnchorPos(new Vector2(0, 0), 0.4f).SetEase(Ease.InOutQuad).OnComplete(OnEquip1Complete);
    }
    void OnEquip1Complete()
    {
        // Shrinks from the scale 2 set by BtnClose down to 1 with a bounce ease.
        Equip1Img.GetComponent<RectTransform>().DOScale(new Vector3(1, 1, 1), 0.4f).SetEase(Ease.OutBounce).OnComplete(DoMoveEquip1);
    }
    void DoMoveEquip1()
    {
        // The slide's completion starts the second item, so the three reveals never overlap.
        Equip1.DOAnchorPosX(0, 0.3f).OnComplete(ShowEquip2);
    }

    void ShowEquip2()
    {
        PackageItemData info = Datapool.me.GetPackageItemData(E_PackageType.clothing, closingIndex);
        Equip2Img.sprite = Resources.Load<Sprite>(info.equipment.IconPath);
        Equip2Name.text = GUtil.GetLanguageString(info.equipment.Name);
        LevelText2.text = info.equipment.Level.ToString();
        Startup.me.ShowMessage("获得" + info.equipment.Name);

        SetEquipInfo(info, PropertyList2);

        Invoke("AfterEquip2", 0.7f);

        // Light and the icon are turned on in the same frame that Invoke is scheduled, 0.7 s
        // before AfterEquip2 turns Light off again.
        Light.SetActive(true);
        Equip2Img.gameObject.SetActive(true);
    }

    void AfterEquip2()
    {
        Light.SetActive(false);
        Equip2.gameObject.SetActive(true);
        Equip2Img.transform.parent = Equip2ImgPos;
        Equip2Img.GetComponent<RectTransform>().DOAnchorPos(new Vector2(0, 0), 0.4f).SetEase(Ease.InOutQuad).OnComplete(OnEquip2Complete);
    }

    void OnEquip2Complete()
    {
        Equip2Img.GetComponent<RectTransform>().DOScale(new Vector3(1,1,1), 0.4f).SetEase(Ease.OutBounce).OnComplete(DoMoveEquip2);
    }

    void DoMoveEquip2()
    {
        // Moves the first panel on to x = 546 so that the second panel can take the center.
        Equip1.DOAnchorPosX(546, 0.3f);
        Equip2.DOAnchorPosX(0, 0.3f).OnComplete(ShowEquip3);
    }

    void ShowEquip3()
    {
        PackageItemData info = Datapool.me.GetPackageItemData(E_PackageType.safecover, dunIndex);
        Equip3Img.sprite = Resources.Load<Sprite>(info.equipment.IconPath);
        Equip3Name.text = GUtil.GetLanguageString(info.equipment.Name);
        LevelText3.text = info.equipment.Level.ToString();
        Startup.me.ShowMessage("获得" + info.equipment.Name);

        SetEquipInfo(info, PropertyList3);

        Invoke("AfterEquip3", 0.7f);
        Light.SetActive(true);
        Equip3Img.gameObject.SetActive(true);
    }
    void AfterEquip3()
    {
        Light.SetActive(false);
        Equip3.gameObject.SetActive(true);
        Equip3Img.transform.parent = Equip3ImgPos;
        Equip3Img.GetComponent<RectTransform>().DOAnchorPos(new Vector2(0, 0), 0.4f).SetEase(Ease.InOutQuad).OnComplete(OnEquip3Complete);
    }

    void OnEquip3Complete()
    {
        // Unlike the first two, the third panel is not slid; it stays at the x = -546 set by
        // BtnClose. The final layout is then 546, 0 and -546 for panels 1, 2 and 3.
        Equip3Img.GetComponent<RectTransform>().DOScale(new Vector3(1, 1, 1), 0.4f).SetEase(Ease.OutBounce).OnComplete(DoEnd);
    }

    void DoEnd()
    {
        Btn_Close.SetActive(true);
    }


    /// <summary>
    /// 设置装备属性列表
    /// </summary>
    /// <param name="info"></param>
    void SetEquipInfo(PackageItemData info, Text[] propertyList)
    {
        // Clearing must come first: GetEmptyText picks slots by empty text, so leftover text from
        // a previous item would shift the new lines down.
        ClearEquipProperty(propertyList);
        //基础属性数量

        if (info.equipment.BaseCount >= 1)
        {
            int i = GetEmptyText(propertyList);

            // Base attributes colour only the attribute name; the closing tag comes before the
            // value.
            propertyList[i].text = "<color=#E06FF9FF>" + Contant.GetAttributeType((E_AttributeType)info.AttrType1) + "</color>  +" + Contant.IsAttributePercentType((E_AttributeType)info.AttrType1, info.Attr1);
            propertyList[i].gameObject.SetActive(true);
            propertyList[i].transform.Find("lingxing").gameObject.SetActive(true);
        }
        if (info.equipment.BaseCount >= 2)
        {
            int i = GetEmptyText(propertyList);
            propertyList[i].text = "<color=#E06FF9FF>" + Contant.GetAttributeType((E_AttributeType)info.AttrType2) + "</color>  +" + Contant.IsAttributePercentType((E_AttributeType)info.AttrType2, info.Attr2);
            propertyList[i].gameObject.SetActive(true);
            propertyList[i].transform.Find("lingxing").gameObject.SetActive(true);
        }
        if (info.equipment.BaseCount >= 3)
        {
            int i = GetEmptyText(propertyList);
            propertyList[i].text = "<color=#E06FF9FF>" + Contant.GetAttributeType((E_AttributeType)info.AttrType3) + "</color>  +" + Contant.IsAttributePercentType((E_AttributeType)info.AttrType3, info.Attr3);
            propertyList[i].gameObject.SetActive(true);
            propertyList[i].transform.Find("lingxing").gameObject.SetActive(true);
        }

        //其他属性数量

        if (info.equipment.ExpandCount >= 1)
        {
            int i = GetEmptyText(propertyList);
            // Extra attributes use a second colour that wraps both the name and the value.
            // Example: BaseCount 2 and ExpandCount 1 fill slots 0 and 1 with base lines and slot 2
            // with this line. Counts above 3 and 2 add nothing more.
            propertyList[i].text = "<color=#29ECFDFF>" + Contant.GetAttributeType((E_AttributeType)info.AttrType4) + "  +" + Contant.IsAttributePercentType((E_AttributeType)info.AttrType4, info.Attr4) + "</color>";
            propertyList[i].gameObject.SetActive(true);
            propertyList[i].transform.Find("lingxing").gameObject.SetActive(true);
        }
        if (info.equipment.ExpandCount >= 2)
        {
            int i = GetEmptyText(propertyList);
            propertyList[i].text = "<color=#29ECFDFF>" + Contant.GetAttributeType((E_AttributeType)info.AttrType5) + "  +" + Contant.IsAttributePercentType((E_AttributeType)info.AttrType5, info.Attr5) + "</color>";
            propertyList[i].gameObject.SetActive(true);
            propertyList[i].transform.Find("lingxing").gameObject.SetActive(true);
        }

    }

    void ClearEquipProperty(Text[] propertyList)
    {
        for (int i = 0; i < propertyList.Length; i++)
        {
            propertyList[i].text = "";
            // Only the lingxing child is hidden; the Text objects themselves stay active with
            // empty text. Each slot is searched for a child with exactly that name.
            propertyList[i].transform.Find("lingxing").gameObject.SetActive(false);
        }
    }

    int GetEmptyText(Text[] propertyList)
    {
        for (int i = 0; i < propertyList.Length; i++)
        {
            if (propertyList[i].text == "")
                return i;
        }
        // Returns -1 when every slot already holds text.
        return -1;
    }
}
