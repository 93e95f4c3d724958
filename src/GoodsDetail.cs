/*
 * Fills a goods detail panel with either a stone view or a common view for parts and equipment,
 * and closes it again while restoring the shop's purchase display. InitStone hides the common page
 * and writes the stone labels. InitPart and InitEquipment both begin with ClearCommondPage, which
 * empties every PropertyList text. GetEmptyText then finds the first empty slot, so equipment
 * attribute rows fill the slots in order. Btn_ClosePage hides the panel and resets the shop's
 * tween, image scale, image position and success page.
 */
using UnityEngine;
using UnityEngine.UI;


public class GoodsDetail : MonoBehaviour
{
    public GameObject PageList;


    public GameObject CommondPage;
    public GameObject StonePage;
    public GameObject LevelBg;
    public Image GoodsBg;
    public Image GoodsImg;
    public Image EquipStar;
    public GameObject EquipStar5;
    public Text GoodsName;
    public Text[] PropertyList;
    public Text PartDesc;
    public Text Count;
    public GameObject CountText;
    public GameObject Countbg;
    public Text CountSmall;

    public Text StoneType;
    public Text GunType;
    public Text SkillName;
    public Text StoneDesc;
    public Text StoneProperty;
    public Image StoneImg;

    /// <summary>
    /// Set only in the default branch of InitPart. The three fixed fragment IDs leave it holding
    /// whatever the last table lookup returned.
    /// </summary>
    private EasyExcelGenerated.Part part;

    private void Start()
    {

    }

    public void Btn_ClosePage()
    {
        PageList.SetActive(false);
        // The shop tween is killed only while it is playing, with complete set to false so it
        // stops where it is. The image's scale and anchored position are then forced back to 2 and
        // the origin.
        if (DG.Tweening.TweenExtensions.IsPlaying(Startup.me.UI_Shop.tweener))
        {
            DG.Tweening.TweenExtensions.Kill(Startup.me.UI_Shop.tweener, false);
        }
        Startup.me.UI_Shop.GoodsImg.transform.localScale = new Vector3(2, 2, 2);
        Startup.me.UI_Shop.GoodsImg.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, 0);
        Startup.me.UI_Shop.BuySuccessPage.SetActive(false);
        Startup.me.GoodsDetail.gameObject.SetActive(false);

        // When the shop image was left inactive in the hierarchy, it is turned back on and this
        // panel's StoneImg is hidden.
        if (!Startup.me.UI_Shop.GoodsImg.gameObject.activeInHierarchy)
        {
            Startup.me.UI_Shop.GoodsImg.gameObject.SetActive(true);
            StoneImg.gameObject.SetActive(false);
        }
    }


    /// <summary>
    /// The text colour is chosen by StoneType 1, 2 or 3. Any other value leaves the four stone
    /// labels with their previous text. Attr1 is multiplied by 100 for display, so an Attr1 of 0.5
    /// shows as "+50%".
    /// </summary>
    public void InitStone(PackageItemData data)
    {
        CommondPage.SetActive(false);
        switch (data.store.StoneType)
        {
            case 1:
                SkillName.text = "<color=#F6C437FF>" + GUtil.GetLanguageString(data.store.Name) + "</color>";
                StoneDesc.text = "<color=#F6C437FF>" + GUtil.GetLanguageString(data.store.Desc) + "</color>";
                StoneType.text = "<color=#F6C437FF>" + Contant.GetStoneType(data.store.StoneType) + "</color>";
                StoneProperty.text = "<color=#F6C437FF>" + Contant.GetAttributeType((E_AttributeType)data.AttrType1) + " +" + data.Attr1 * 100 + "%</color>";
                break;
            case 2:
                SkillName.text = "<color=#21F6EEFF>" + GUtil.GetLanguageString(data.store.Name) + "</color>";
                StoneDesc.text = "<color=#21F6EEFF>" + GUtil.GetLanguageString(data.store.Desc) + "</color>";
                StoneType.text = "<color=#21F6EEFF>" + Contant.GetStoneType(data.store.StoneType) + "</color>";
                StoneProperty.text = "<color=#21F6EEFF>" + Contant.GetAttributeType((E_AttributeType)data.AttrType1) + " +" + data.Attr1 * 100 + "%</color>";
                break;
            case 3:
                SkillName.text = "<color=#6CF471FF>" + GUtil.GetLanguageString(data.store.Name) + "</color>";
                StoneDesc.text = "<color=#6CF471FF>" + GUtil.GetLanguageString(data.store.Desc) + "</color>";
                StoneType.text = "<color=#6CF471FF>" + Contant.GetStoneType(data.store.StoneType) + "</color>";
                StoneProperty.text = "<color=#6CF471FF>" + Contant.GetAttributeType((E_AttributeType)data.AttrType1) + " +" + data.Attr1 * 100 + "%</color>";
                break;
        }
        // Written for every stone type, outside the switch, and not coloured.
        GunType.text = Contant.GetStoneMatchGunType(data.store.GunType);
        StonePage.SetActive(true);

    }





    /// <summary>
    /// 显示部件
    /// </summary>
    public void InitPart(int PartID, int count)
    {
        // Clearing first removes equipment rows, the level badge and star display left over from
        // an earlier equipment view.
        ClearCommondPage();
        StonePage.SetActive(false);
        // ClearCommondPage empties Count and hides Countbg and CountText, but it never touches
        // CountSmall. That label keeps its value until this line overwrites it.
        Count.text = count.ToString();
        CountText.SetActive(true);
        Countbg.SetActive(true);
        CountSmall.text = count.ToString();
        // IDs 1, 2 and 3 are the three fragment grades, each with a fixed icon path and fixed
        // language keys. Every other ID is looked up in the part table, and that row's icon, name
        // and description are used.
        switch (PartID)
        {
            case 1:
                GoodsImg.sprite = Resources.Load<Sprite>(Contant.JuniorPartIconPath);
                GoodsName.text = GUtil.GetLanguageString(271);
                PartDesc.text = GUtil.GetLanguageString(326);
                break;

            case 2:
                GoodsImg.sprite = Resources.Load<Sprite>(Contant.MiddlePartIconPath);
                GoodsName.text = GUtil.GetLanguageString(285);
                PartDesc.text = GUtil.GetLanguageString(327);
                break;

            case 3:
                GoodsImg.sprite = Resources.Load<Sprite>(Contant.SeniorPartIconPath);
                GoodsName.text = GUtil.GetLanguageString(329);
                PartDesc.text = GUtil.GetLanguageString(328);
                break;

            default:
                part = StaticDataHelper.me.GetPartData(PartID);
                GoodsImg.sprite = Resources.Load<Sprite>(part.IconPath);
                GoodsName.text = GUtil.GetLanguageString(part.Name);
                PartDesc.text = GUtil.GetLanguageString(part.Desc);
                break;

        }

        // Resizes the image to the newly loaded sprite's own pixel size, since the sprite can
        // change between calls.
        GoodsImg.SetNativeSize();
        PartDesc.gameObject.SetActive(true);
        CommondPage.SetActive(true);

    }

    /// <summary>
    /// 显示设备
    /// </summary>
    public void InitEquipment(PackageItemData data, int Level)
    {
        // The reset is required by GetEmptyText, which picks the first slot whose text is empty.
        // Rows left from a previous item would otherwise push the new attributes further down the
        // list.
        ClearCommondPage();
        StonePage.SetActive(false);
        GoodsImg.sprite = Resources.Load<Sprite>(data.equipment.IconPath);
        GoodsName.text = GUtil.GetLanguageString(data.equipment.Name);
        // Passing true lets GetComponentInChildren find the Text while LevelBg is still inactive,
        // which it always is right after ClearCommondPage.
        LevelBg.GetComponentInChildren<Text>(true).text = Level.ToString();
        LevelBg.SetActive(true);
        // Qualities 1 to 4 fill the star image in quarters; for example, quality 3 gives 0.75. A
        // quality outside 1 to 5 keeps the zero fill set by the clear.
        switch (data.equipment.Quality)
        {
            case 1:
                EquipStar.fillAmount = 0.25f;
                break;

            case 2:
                EquipStar.fillAmount = 0.5f;
                break;

            case 3:
                EquipStar.fillAmount = 0.75f;
                break;

            case 4:
                EquipStar.fillAmount = 1f;
                break;

            case 5:
                // This hides EquipStar until the next call.
                // ClearCommondPage turns it back on and resets its fill.
                EquipStar.gameObject.SetActive(false);
                EquipStar5.SetActive(true);
                break;
        }


        // BaseCount decides how many of the first three attributes are shown, each coloured by
        // quality through SetTextColor. For example, BaseCount 2 with ExpandCount 1 fills slots 0,
        // 1 and 2. Each row also turns on its "lingxing" child.
        if (data.equipment.BaseCount >= 1)
        {
            int count = GetEmptyText();
            PropertyList[count].text = SetTextColor(data.equipment.Quality, Contant.GetAttributeType((E_AttributeType)data.AttrType1) + "  +" + Contant.IsAttributePercentType((E_AttributeType)data.AttrType1, data.Attr1));
            PropertyList[count].gameObject.SetActive(true);
            PropertyList[count].transform.Find("lingxing").gameObject.SetActive(true);
        }

        if (data.equipment.BaseCount >= 2)
        {
            int count = GetEmptyText();
            PropertyList[count].text = SetTextColor(data.equipment.Quality, Contant.GetAttributeType((E_AttributeType)data.AttrType2) + "  +" + Contant.IsAttributePercentType((E_AttributeType)data.AttrType2, data.Attr2));
            PropertyList[count].gameObject.SetActive(true);
            PropertyList[count].transform.Find("lingxing").gameObject.SetActive(true);
        }

        if (data.equipment.BaseCount >= 3)
        {
            int count = GetEmptyText();
            PropertyList[count].text = SetTextColor(data.equipment.Quality, Contant.GetAttributeType((E_AttributeType)data.AttrType3) + "  +" + Contant.IsAttributePercentType((E_AttributeType)data.AttrType3, data.Attr3));
            PropertyList[count].gameObject.SetActive(true);
            PropertyList[count].transform.Find("lingxing").gameObject.SetActive(true);
        }

        // ExpandCount adds up to two more attribute rows (4 and 5) in one fixed cyan, whatever the
        // quality.
        if (data.equipment.ExpandCount >= 1)
        {
            int count = GetEmptyText();
            PropertyList[count].text = "<color=#29ECFDFF>" + Contant.GetAttributeType((E_AttributeType)data.AttrType4) + "  +" + Contant.IsAttributePercentType((E_AttributeType)data.AttrType4, data.Attr4) + "</color>";
            PropertyList[count].gameObject.SetActive(true);
            PropertyList[count].transform.Find("lingxing").gameObject.SetActive(true);
        }

        if (data.equipment.ExpandCount >= 2)
        {
            int count = GetEmptyText();
            PropertyList[count].text = "<color=#29ECFDFF>" + Contant.GetAttributeType((E_AttributeType)data.AttrType5) + "  +" + Contant.IsAttributePercentType((E_AttributeType)data.AttrType5, data.Attr5) + "</color>";
            PropertyList[count].gameObject.SetActive(true);
            PropertyList[count].transform.Find("lingxing").gameObject.SetActive(true);
        }
        CommondPage.SetActive(true);
    }



    /// <summary>
    /// Puts the common page back to its defaults. Every attribute slot is emptied and hidden along
    /// with its marker, the star is shown with zero fill, the five-star object is hidden, and the
    /// count is hidden. An empty text is the marker GetEmptyText looks for.
    /// </summary>
    public void ClearCommondPage()
    {
        for (int i = 0; i < PropertyList.Length; i++)
        {
            PropertyList[i].text = "";
            PropertyList[i].gameObject.SetActive(false);
            PropertyList[i].transform.Find("lingxing").gameObject.SetActive(false);
        }

        PartDesc.text = "";
        PartDesc.gameObject.SetActive(false);
        LevelBg.SetActive(false);
        EquipStar.fillAmount = 0f;
        EquipStar.gameObject.SetActive(true);
        EquipStar5.SetActive(false);
        Countbg.SetActive(false);
        Count.text = "";
        CountText.SetActive(false);


    }





    /// <summary>
    /// Scans from index 0 and returns the first slot whose text equals "". It returns -1 when every
    /// slot is filled.
    /// </summary>
    public int GetEmptyText()
    {
        for (int i = 0; i < PropertyList.Length; i++)
        {
            if (PropertyList[i].text == "")
            {
                return i;
            }
        }
        return -1;
    }

    /// <summary>
    /// Maps quality 1 to 5 to a colour tag around content. Any other quality returns null.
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



}
