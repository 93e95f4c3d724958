/*
 * One cell of the equipment bag grid: EquimentBag fills it through Init and blanks it again, and a
 * click on a filled cell makes its item the bag's current selection. OnClick writes the selection
 * and the cell's package type into the shared equipment screen, then asks the bag to show details
 * and the selection frame, switches to the equipment detail page and clears the item's new flag in
 * Datapool.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class EquimentItem : MonoBehaviour
{
    public PackageItemData info;
    public Image EquipmentImg;
    public Text LevelText;
    public Image Star;
    public GameObject Star5;
    /// <summary>
    /// Package type given to Init, passed on as the clicked type and used to clear the new flag.
    /// </summary>
    private E_PackageType type;

    private void Start()
    {

    }
    public void OnClick()
    {
        // Empty cells, whose info was set to null when the grid was cleared, ignore clicks.
        if (info != null)
        {
            // Selection and type are stored before DisplaySelectedItemInfo because that method and
            // its button check read them.
            Startup.me.UI_Equipment.equimentBag.CurrentSelectItem = info;
            Startup.me.UI_Equipment.OnClickEquimentType = type;
            Startup.me.UI_Equipment.equimentBag.CurrentSelectObj = this.transform;
            Startup.me.UI_Equipment.equimentBag.DisplaySelectedItemInfo();
            Startup.me.UI_Equipment.equimentBag.ShowSelectFrame(this.transform);

            Startup.me.UI_Equipment.EquimentDetailPage.SetActive(true);
            Startup.me.UI_Equipment.GunDetailPage.SetActive(false);
            Startup.me.UI_Equipment.PartDetailPage.SetActive(false);
            transform.Find("NewIcon").gameObject.SetActive(false);
            // Clearing the flag in Datapool as well keeps the next InitEquimentBag from turning
            // NewIcon back on.
            Datapool.me.SetPackageItemNew(type, info.index, false);
        }
    }

    /// <summary>
    /// Star fill is a quarter per quality level, so quality 3 gives 0.75. Quality 5 hides the bar
    /// and shows Star5 instead. Other qualities turn Star back on, and ClearBag only resets
    /// fillAmount.
    /// </summary>
    public void Init(PackageItemData pi, E_PackageType eType)
    {
        info = pi;
        type = eType;
        Sprite sprite = Resources.Load<Sprite>(info.equipment.IconPath);
        EquipmentImg.sprite = sprite;
        EquipmentImg.SetNativeSize();
        Star.gameObject.SetActive(true);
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
        EquipmentImg.gameObject.SetActive(true);
        LevelText.text = info.equipment.Level.ToString();
        LevelText.transform.parent.gameObject.SetActive(true);
    }

    /// <summary>
    /// Unlike the grid's own clearing, this hides the level display through LevelText's parent
    /// instead of looking up a child by name.
    /// </summary>
    public void ClearData()
    {
        info = null;
        EquipmentImg.sprite = null;
        Star5.SetActive(false);
        Star.fillAmount = 0f;
        EquipmentImg.gameObject.SetActive(false);
        LevelText.transform.parent.gameObject.SetActive(false);
    }
}
