/*
 * Represents one bag cell. Init fills it from a package item and marks it as a regular part, while
 * InitNormalPart fills it for one of the three upgrade-part types from a count alone. Both set
 * isNotEmpty, so PartBag's fill loops skip the cell afterwards. OnClick writes the cell's icon,
 * name and description into the equipment screen's part detail page, shows that page in place of
 * the gun and equipment pages, and moves the bag's selection frame onto this cell.
 */
using UnityEngine;
using UnityEngine.UI;

public class PartBagItem : MonoBehaviour {
    public int PartID;
    public PackageItemData info;
    public E_PartType partType;
    /// <summary>
    /// Set true by either Init method and cleared by PartBag.ClearBag; a cell with this false
    /// ignores clicks.
    /// </summary>
    public bool isNotEmpty;
    public Image PartImg;
    public GameObject CountText_bg;
    public Text CountText;

    void Start() {

    }

    public void OnClick() {
        if (isNotEmpty) {
            // Regular parts take their name and description from their table row. The type label
            // uses key 723 in red when gunid is 0, and key 724 in green otherwise.
            if (partType == E_PartType.other) {
                Startup.me.UI_Equipment.PartImg.sprite = PartImg.sprite;
                Startup.me.UI_Equipment.PartImg.SetNativeSize();
                Startup.me.UI_Equipment.PartName.text = GUtil.GetLanguageString(info.part.Name);
                if (info.part.gunid == 0) {
                    Startup.me.UI_Equipment.PartType.text = "<color=red>" + GUtil.GetLanguageString(723) + "</color>";
                } else {
                    Startup.me.UI_Equipment.PartType.text = "<color=green>" + GUtil.GetLanguageString(724) + "</color>";
                }
                Startup.me.UI_Equipment.PartType.gameObject.SetActive(true);
                Startup.me.UI_Equipment.Desc.text = GUtil.GetLanguageString(info.part.Desc);
            } else {
                // Upgrade parts have no table row, so the type label is hidden and fixed
                // localization keys supply the name and description.
                Startup.me.UI_Equipment.PartType.gameObject.SetActive(false);
                Startup.me.UI_Equipment.PartImg.sprite = PartImg.sprite;
                Startup.me.UI_Equipment.PartImg.SetNativeSize();
                switch (partType) {
                    case E_PartType.juniorpart:
                        Startup.me.UI_Equipment.PartName.text = GUtil.GetLanguageString(271);
                        Startup.me.UI_Equipment.Desc.text = GUtil.GetLanguageString(326);
                        break;
                    case E_PartType.middlepart:
                        Startup.me.UI_Equipment.PartName.text = GUtil.GetLanguageString(285);
                        Startup.me.UI_Equipment.Desc.text = GUtil.GetLanguageString(327);
                        break;
                    case E_PartType.seniorpart:
                        Startup.me.UI_Equipment.PartName.text = GUtil.GetLanguageString(329);
                        Startup.me.UI_Equipment.Desc.text = GUtil.GetLanguageString(328);
                        break;
                }
            }
            Startup.me.UI_Equipment.PartDetailPage.SetActive(true);
            Startup.me.UI_Equipment.GunDetailPage.SetActive(false);
            Startup.me.UI_Equipment.EquimentDetailPage.SetActive(false);

            Startup.me.UI_Equipment.partBag.SetSelectFrame(transform);

        }
    }

    public void Init(PackageItemData PackageItemData) {
        info = PackageItemData;
        partType = E_PartType.other;
        PartID = info.TypeId;
        isNotEmpty = true;
        CountText.text = info.Count.ToString();
        CountText_bg.SetActive(true);
        PartImg.sprite = Resources.Load<Sprite>(info.part.IconPath);
        PartImg.SetNativeSize();
        PartImg.gameObject.SetActive(true);
    }

    /// <summary>
    /// Leaves info and PartID untouched, so OnClick handles these cells by partType alone.
    /// </summary>
    public void InitNormalPart(E_PartType type, int count) {
        partType = type;
        isNotEmpty = true;
        switch (partType) {
            case E_PartType.juniorpart:
                PartImg.sprite = Resources.Load<Sprite>(Contant.JuniorPartIconPath);
                break;
            case E_PartType.middlepart:
                PartImg.sprite = Resources.Load<Sprite>(Contant.MiddlePartIconPath);
                break;
            case E_PartType.seniorpart:
                PartImg.sprite = Resources.Load<Sprite>(Contant.SeniorPartIconPath);
                break;
        }
        CountText.text = count.ToString();
        CountText_bg.SetActive(true);
        PartImg.SetNativeSize();
        PartImg.gameObject.SetActive(true);
    }
}
