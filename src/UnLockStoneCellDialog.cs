/*
 * Same purchase flow as the equipment-cell dialog, fixed to the stone bag: the price comes from
 * how many extra stone cells were already bought, a short Coin2 balance redirects to the diamond
 * shop, and unlocking adds a cell and redraws the jewel page's bag page.
 */
using UnityEngine;
using UnityEngine.UI;
using EasyExcelGenerated;

public class UnLockStoneCellDialog : MonoBehaviour
{
    public GameObject DimondEnough;
    public GameObject DimondNotEnough;
    public Text EnoughText;
    public Text NotEnoughText;
    // Use this for initialization
    void Start()
    {

    }

    void OnEnable()
    {
        int count = PlayerDataInfo.me.GetExtraPackageNumber(E_PackageType.stone);
        packageextraprice temp = StaticDataHelper.me.GetPackageextraprice(count);
        // The price is looked up anew on each enable, so it follows the current count.
        if (Datapool.me.Coin2 < temp.coin)
        {
            Startup.me.OpenBuyDimondPage();
            gameObject.SetActive(false);
        }
        else
        {
            DimondEnough.SetActive(true);
            DimondNotEnough.SetActive(false);
            EnoughText.text = GUtil.GetLanguageString(725)+temp.coin + GUtil.GetLanguageString(726);
        }
    }
    /// <summary>
    /// 解锁格子
    /// </summary>
    public void BtnUnLockCell()
    {
        // Adds the cell before redrawing the bag page, which reads capacity from Datapool.
        Datapool.me.AddExtraPackageNumber(E_PackageType.stone);
        Startup.me.UpGradePage.SetJewelPage.InitStonePackage();
        CloseDialog();
    }

    /// <summary>
    /// 关闭窗口
    /// </summary>
    public void CloseDialog()
    {
        gameObject.SetActive(false);
    }
}
