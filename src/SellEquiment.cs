using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows the sell dialog for one equipment item with its icon and coin price. Init activates the
/// dialog and Btn_Close hides it.
/// </summary>
public class SellEquiment : MonoBehaviour
{
    private PackageItemData info;
    public Image EquiImg;
    public Text Price;

    // Use this for initialization
    private void Start()
    {
    }

    public void Btn_Close()
    {
        this.gameObject.SetActive(false);
    }

    public void Init(PackageItemData PackageItemData)
    {
        info = PackageItemData;
        EquiImg.sprite = Resources.Load<Sprite>(info.equipment.IconPath);
        EquiImg.SetNativeSize();
        // The price is the equipment's Coin value printed as an integer string.
        Price.text = info.equipment.Coin.ToString();
        this.gameObject.SetActive(true);
    }
}
