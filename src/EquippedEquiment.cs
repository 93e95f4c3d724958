/*
 * Drives one equipped-item slot on the equipment screen. Init fills the slot from a
 * PackageItemData with its icon, quality stars and level, and ClearData empties it. OnClick
 * publishes the slot's item, transform and type to the shared Startup.me.UI_Equipment screen and
 * its equimentBag, so the equipment detail page and the selection frame follow this slot.
 */
using UnityEngine;
using UnityEngine.UI;

public class EquippedEquiment : MonoBehaviour
{
    public PackageItemData info;

    //装备类型 武器，货车，螺栓，弹簧，钢板
    public E_PackageType equimentType;

    //格子的背景
    public Image CellBg;

    //星级
    public Image Star;

    public GameObject Star5;

    //装备的图
    public Image EquImg;

    //等级背景
    public GameObject LevelText_bg;

    //等级
    public Text Level_Text;

	// Use this for initialization
	void Start ()
    {
		
	}

    public void OnClick()
    {
        // An empty slot (after ClearData or before any Init) returns here, so a click publishes no
        // selection and changes no page.
        if (info == null)
        {
            return;
        }

        // The selection is written to the bag and the screen before the bag's display and frame
        // methods run. Only the equipment detail page is left visible; the gun and part pages are
        // hidden.
        Startup.me.UI_Equipment.equimentBag.CurrentSelectItem = info;
        Startup.me.UI_Equipment.equimentBag.CurrentSelectObj = this.transform;
        Startup.me.UI_Equipment.OnClickEquimentType = equimentType;

        //显示
        Startup.me.UI_Equipment.equimentBag.DisplaySelectedItemInfo();
        Startup.me.UI_Equipment.EquimentDetailPage.SetActive(true);
        Startup.me.UI_Equipment.GunDetailPage.SetActive(false);
        Startup.me.UI_Equipment.PartDetailPage.SetActive(false);
        Startup.me.UI_Equipment.equimentBag.ShowSelectFrame(this.transform);
    }

    public void Init(PackageItemData pi, E_PackageType type)
    {
        info = pi;
        equimentType = type;

        Sprite sp = Resources.Load<Sprite>(info.equipment.IconPath);
        EquImg.sprite = sp;
        EquImg.SetNativeSize();
        // Both star objects are reset first, so a slot that earlier showed quality 5 does not keep
        // Star5 visible.
        Star5.SetActive(false);
        Star.gameObject.SetActive(true);

        // Qualities 1 to 4 fill Star in quarter steps (quality 3 gives 0.75). Quality 5 hides Star
        // and shows Star5. Any other value keeps the previous fill amount.
        switch (info.equipment.Quality)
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

        EquImg.gameObject.SetActive(true);
        LevelText_bg.SetActive(true);
        Level_Text.text = info.equipment.Level.ToString();
    }

    public void ClearData()
    {
        // Star stays active with a zero fill. Level_Text keeps its old value but is hidden along
        // with its background.
        info = null;
        EquImg.sprite = null;
        Star.fillAmount = 0f;
        Star5.SetActive(false);
        EquImg.gameObject.SetActive(false);
        LevelText_bg.SetActive(false);
    }
}
