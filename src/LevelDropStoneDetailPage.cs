/*
 * Fills the detail popup for a stone item: its sprite, a category line, a line naming what it
 * matches, and a description. All texts are language strings looked up by id through
 * GUtil.GetLanguageString. Init is the only entry point, and it activates the page after filling
 * it.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelDropStoneDetailPage : MonoBehaviour
{
    public E_ItemType itemType;
    public Image StoneImg;
    public Text StoneType;
    public Text StoneMatchGun;
    public Text Desc;

    // Start is called before the first frame update
    void Start()
    {
    }

    public void Init(E_ItemType type, Sprite sprite)
    {
        itemType = type;
        StoneImg.sprite = sprite;
        // Resizes the image to the new sprite so that stones of different sizes are not stretched
        // to one fixed box.
        StoneImg.SetNativeSize();
        // core, common and support put a color-tagged category in StoneType (red, blue and yellow)
        // with a plain match line. The weapon-specific stones share category string 759 and put
        // their weapon name in red in StoneMatchGun. A type without a case leaves the three texts
        // from the previous call.
        switch (type)
        {
            case E_ItemType.core:
                StoneType.text = "<color=red>" + GUtil.GetLanguageString(345) + "</color>";
                StoneMatchGun.text = GUtil.GetLanguageString(755);
                Desc.text = GUtil.GetLanguageString(754);
                break;
            case E_ItemType.common:
                StoneType.text = "<color=blue>" + GUtil.GetLanguageString(347) + "</color>";
                StoneMatchGun.text = GUtil.GetLanguageString(756);
                Desc.text = GUtil.GetLanguageString(757);
                break;
            case E_ItemType.support:
                StoneType.text = "<color=yellow>" + GUtil.GetLanguageString(346) + "</color>";
                StoneMatchGun.text = GUtil.GetLanguageString(755);
                Desc.text = GUtil.GetLanguageString(758);
                break;
            case E_ItemType.sandanstone:
                StoneType.text = GUtil.GetLanguageString(759);
                // The weapon name ids here (284, 399, 400, 286, 401, 287) are the same ones
                // LevevlDropCommonDetailPage.GetGunName uses, so a stone and a special part for
                // the same weapon show the same name.
                StoneMatchGun.text = "<color=red>" + GUtil.GetLanguageString(284) + "</color>";
                Desc.text = GUtil.GetLanguageString(760);
                break;
            case E_ItemType.fantanstone:
                StoneType.text = GUtil.GetLanguageString(759);
                StoneMatchGun.text = "<color=red>" + GUtil.GetLanguageString(399) + "</color>";
                Desc.text = GUtil.GetLanguageString(761);
                break;
            case E_ItemType.jiguangqiangstone:
                StoneType.text = GUtil.GetLanguageString(759);
                StoneMatchGun.text = "<color=red>" + GUtil.GetLanguageString(400) + "</color>";
                Desc.text = GUtil.GetLanguageString(762);
                break;
            case E_ItemType.gongjianstone:
                StoneType.text = GUtil.GetLanguageString(759);
                StoneMatchGun.text = "<color=red>" + GUtil.GetLanguageString(286) + "</color>";
                Desc.text = GUtil.GetLanguageString(765);
                break;
            case E_ItemType.huixuanqiustone:
                StoneType.text = GUtil.GetLanguageString(759);
                StoneMatchGun.text = "<color=red>" + GUtil.GetLanguageString(401) + "</color>";
                Desc.text = GUtil.GetLanguageString(763);
                break;
            case E_ItemType.huojianstone:
                StoneType.text = GUtil.GetLanguageString(759);
                StoneMatchGun.text = "<color=red>" + GUtil.GetLanguageString(287) + "</color>";
                Desc.text = GUtil.GetLanguageString(764);
                break;
        }
        // Shown here after filling; LevelDropItemInfo.OnPointerUp hides it again on release.
        this.gameObject.SetActive(true);
    }
}
