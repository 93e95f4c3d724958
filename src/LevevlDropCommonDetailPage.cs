/*
 * Fills the shared detail popup for parts and fixed equipment drops. InitPart looks up the part
 * record by id and shows a colored part-type label with the part's name and description. InitEqui
 * shows a fixed name, a two-line stat preview with hidden values, and a level badge. Each Init
 * toggles the label and badge itself, because the same page object serves both kinds and would
 * otherwise keep the other kind's state.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevevlDropCommonDetailPage : MonoBehaviour
{
    public E_ItemType itemType;

    public int PartId;
    public int LevelId;

    public Text ItemName;
    public Text PartTypeText;
    public Image ItemImage;
    public Text Desc;

    public GameObject LevelText_bg;

    /// <summary>
    /// Record from StaticDataHelper for the last InitPart call; it supplies the name, description
    /// and gun id.
    /// </summary>
    private EasyExcelGenerated.Part part;
    // Start is called before the first frame update
    void Start()
    {
    }

    /// <summary>
    /// 初始化零件
    /// </summary>
    /// <param name="type"></param>
    /// <param name="partId"></param>
    /// <param name="sprite"></param>
    public void InitPart(E_ItemType type, int partId, Sprite sprite)
    {
        itemType = type;
        PartId = partId;
        ItemImage.sprite = sprite;
        ItemImage.SetNativeSize();
        // Looked up before the switch because both part branches read its fields.
        part = StaticDataHelper.me.GetPartData(PartId);

        switch (itemType)
        {
            case E_ItemType.commonpart:
                PartTypeText.gameObject.SetActive(true);
                PartTypeText.text = "<color=red>" + GUtil.GetLanguageString(723) + "</color>";
                ItemName.text = GUtil.GetLanguageString(part.Name);
                Desc.text = GUtil.GetLanguageString(part.Desc);
                break;
            case E_ItemType.specialpart:
                PartTypeText.gameObject.SetActive(true);
                PartTypeText.text = "<color=green>" + GUtil.GetLanguageString(724) + "</color>";
                // Special parts are named after the weapon they belong to, found through
                // part.gunid, instead of by their own name id.
                ItemName.text = GetGunName(part.gunid);
                Desc.text = GUtil.GetLanguageString(part.Desc);
                break;
        }
        // Parts have no level, so the badge that a previous InitEqui call turned on is hidden.
        LevelText_bg.SetActive(false);
        this.gameObject.SetActive(true);
    }

    /// <summary>
    /// 初始化装备
    /// </summary>
    /// <param name="type"></param>
    /// <param name="levelId"></param>
    /// <param name="sprite"></param>
    public void InitEqui(E_ItemType type,int levelId, Sprite sprite)
    {
        itemType = type;
        ItemImage.sprite = sprite;
        ItemImage.SetNativeSize();
        LevelId = levelId;
        // Equipment has no part-type label, so this undoes what InitPart showed.
        PartTypeText.gameObject.SetActive(false);
        switch (itemType)
        {
            case E_ItemType.glasses:
                ItemName.text = GUtil.GetLanguageString(343);
                // Each line is a stat name followed by a green "+ ? ? ?", so the stat names are
                // shown but not their values.
                Desc.text = GUtil.GetLanguageString(259)  + " + <color=green>? ? ?</color>" + "\n" +  GUtil.GetLanguageString(260) + " + <color=green>? ? ?</color>";
                break;
            case E_ItemType.safecover:
                ItemName.text = GUtil.GetLanguageString(344);
                Desc.text = GUtil.GetLanguageString(339) + " + <color=green>? ? ?</color>" + "\n" + GUtil.GetLanguageString(263) + " + <color=green>? ? ?</color>";
                break;
            case E_ItemType.clothing:
                ItemName.text = GUtil.GetLanguageString(342);
                Desc.text = GUtil.GetLanguageString(338) + " + <color=green>? ? ?</color>" + "\n" +GUtil.GetLanguageString(337) +" + <color=green>? ? ?</color>";
                break;
        }

        // Passing true lets GetComponentInChildren find the Text while LevelText_bg is still
        // inactive, which it is after InitPart. The badge is activated on the next line.
        LevelText_bg.GetComponentInChildren<Text>(true).text = LevelId.ToString();

        LevelText_bg.SetActive(true);
        this.gameObject.SetActive(true);
    }

    /// <summary>
    /// 根据枪ID获取武器名称
    /// </summary>
    /// <param name="gunId"></param>
    /// <returns></returns>
    public string GetGunName(int gunId)
    {
        // Maps gun ids 1–6 to their language strings; any other id gives an empty name.
        switch (gunId)
        {
            case 1:
                return GUtil.GetLanguageString(284);
            case 2:
                return GUtil.GetLanguageString(286);
            case 3:
                return GUtil.GetLanguageString(399);
            case 4:
                return GUtil.GetLanguageString(287);
            case 5:
                return GUtil.GetLanguageString(400);
            case 6:
                return GUtil.GetLanguageString(401);
        }
        return "";
    }
}
