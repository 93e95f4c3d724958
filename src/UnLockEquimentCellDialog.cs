/*
 * Confirms buying one extra cell for the equipment bag type chosen on the equipment UI. On enable
 * it looks up the price for the number of extra cells bought so far, sends the player to the
 * diamond shop when Coin2 is short, or otherwise shows the price; the unlock button adds a cell
 * and rebuilds the equipment bag.
 */
using UnityEngine;
using UnityEngine.UI;
using EasyExcelGenerated;
public class UnLockEquimentCellDialog : MonoBehaviour {
    
    public GameObject DimondEnough;
    public GameObject DimondNotEnough;
    public Text EnoughText;
    public Text NotEnoughText;
    // Use this for initialization
    void Start () {
		
	}
	
    void OnEnable()
    {
        int count = PlayerDataInfo.me.GetExtraPackageNumber(Startup.me.UI_Equipment.equimentType);
        packageextraprice temp = StaticDataHelper.me.GetPackageextraprice(count);
        // Short of coin: opens the shop and closes this dialog straight away.
        if (Datapool.me.Coin2 < temp.coin)
        {
            Startup.me.OpenBuyDimondPage();
            gameObject.SetActive(false);
        }
        else
        {
            DimondEnough.SetActive(true);
            DimondNotEnough.SetActive(false);
            EnoughText.text = GUtil.GetLanguageString(725)+temp.coin +GUtil.GetLanguageString(726);
        }
    }

    /// <summary>
    /// 解锁格子
    /// </summary>
    public void BtnUnLockCell()
    {
        // Adds the cell before rebuilding so the rebuilt bag includes it.
        Datapool.me.AddExtraPackageNumber(Startup.me.UI_Equipment.equimentType);
        Startup.me.UI_Equipment.equimentBag.InitEquimentBag();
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
