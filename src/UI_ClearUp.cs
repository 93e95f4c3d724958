/*
 * Shows the end-of-level result screen. ShowSettlementPage records whether the level was won, then
 * opens either the victory page or the relive/fail path. It fills drop slots and adds the run's
 * temporary statistics to the saved totals. On a loss with lives left, the relive panel shows
 * first, and the fail page comes only when BtnFailVideoPageClose is called. Drop slots come from
 * GetEmptyItem, which picks the victory or fail list by the stored result. Each button handler
 * reopens level selection and calls Startup.me.RestartGame.
 */
using UnityEngine;
using UnityEngine.UI;

public class UI_ClearUp : MonoBehaviour {


    /// <summary>
    /// 结算页面
    /// </summary>
    public GameObject SettlementPage;

    /// <summary>
    /// 看广告复活面板
    /// </summary>
    public GameObject FailVideoPage;

    /// <summary>
    /// 通关面板
    /// </summary>
    public GameObject VictoryPage;

    /// <summary>
    /// 失败结算面板
    /// </summary>
    public GameObject FailPage;

    /// <summary>
    /// 结算结果
    /// </summary>
    public Text ResultText;

    /// <summary>
    /// 钻石变化量
    /// </summary>
    public Text DiamondCountText;

    /// <summary>
    /// 金币变化量
    /// </summary>
    public Text CoinCountText;

    /// <summary>
    /// 奖励物品
    /// </summary>
    public BattleDropItem[] FailDropItemList;

    /// <summary>
    /// Slots for victory drops. GetEmptyItem treats one as free when isCellNotEmpty is false,
    /// whereas fail slots count as free when info is null.
    /// </summary>
    public BattleDropItem[] VictoryDropItemList;

    public DropCommonDetail DropCommonDetail;
  

    public DropStoneDetail DropStoneDetail;

    /// <summary>
    /// The single slot ShowExtraItem fills with at most one bonus equipment piece.
    /// </summary>
    public BattleDropItem ExtraEquiment;

    /// <summary>
    /// Written only by ShowSettlementPage and read by GetEmptyItem. A later BtnFailVideoPageClose
    /// therefore fills the fail list, because the stored value is still false.
    /// </summary>
    bool isVictory;

	void Start () {
	}

    /// <summary>
    /// Closes both the level detail and the section select, and puts the two section arrows back at
    /// x 64 and -2, y 20. The Vector3 converts to the Vector2 anchoredPosition, so z is dropped.
    /// </summary>
    public void Btn_FailBack()
    {
        Startup.me.UI_LevelSelect.gameObject.SetActive(true);
        Startup.me.UI_LevelSelect.LevelDetail.Btn_Close();
        Startup.me.UI_LevelSelect.SectionSelect.Btn_Close();
        Startup.me.UI_LevelSelect.SectionSelect.LeftArrowAnim.GetComponent<RectTransform>().anchoredPosition = new Vector3(64, 20, 0);
        Startup.me.UI_LevelSelect.SectionSelect.RightArrowAnim.GetComponent<RectTransform>().anchoredPosition = new Vector3(-2, 20, 0);
        Startup.me.RestartGame();
    }

    /// <summary>
    /// Unlike Btn_FailBack, this closes neither the level detail nor the section select before
    /// restarting.
    /// </summary>
    public void Btn_FailTryAgain()
    {
        Startup.me.UI_LevelSelect.gameObject.SetActive(true);
        Startup.me.RestartGame();
    }

    public void Btn_VictoryGoOn() // 点击 继续
    {
        int id = Startup.me.UI_LevelSelect.LevelDetail.LevelId;
        // Moves the level detail on to the next id, for example LevelId 7 becomes Init(8).
        Startup.me.UI_LevelSelect.LevelDetail.Init(id + 1);
        Startup.me.UI_LevelSelect.gameObject.SetActive(true);
        Startup.me.RestartGame();
    }

    /// <summary>
    /// Same as Btn_FailBack except that the section select is not closed.
    /// </summary>
    public void Btn_VictoryComfirm()// 点击 确定
    {
        Startup.me.UI_LevelSelect.gameObject.SetActive(true);
        Startup.me.UI_LevelSelect.LevelDetail.Btn_Close();
        Startup.me.UI_LevelSelect.SectionSelect.LeftArrowAnim.GetComponent<RectTransform>().anchoredPosition = new Vector3(64, 20, 0);
        Startup.me.UI_LevelSelect.SectionSelect.RightArrowAnim.GetComponent<RectTransform>().anchoredPosition = new Vector3(-2, 20, 0);
        Startup.me.RestartGame();
    }

    public void Btn_VictoryTryAgain()// 点击 再来一局
    {
        Startup.me.UI_LevelSelect.gameObject.SetActive(true);
        Startup.me.RestartGame();
    }

    /// <summary>
    /// 显示结算面板
    /// </summary>
    public void ShowSettlementPage(bool IsVictory)
    {
        // The root is activated first so that its child pages can be shown.
        this.gameObject.SetActive(true);
        // Must be set before ShowDropItem runs, because GetEmptyItem reads it to choose a slot
        // list.
        isVictory = IsVictory;

        if (IsVictory)
        {
            this.SettlementPage.SetActive(true);
            this.VictoryPage.SetActive(true);
            this.FailVideoPage.SetActive(false);
            this.FailPage.SetActive(false);

            //玩家通关
            ResultText.text = "Victory";

            //物品掉落
            ShowDropItem();
            //额外装备掉落
            ShowExtraItem();
        }
        else
        {


            // With no lives left, the fail page opens at once. Otherwise the relive panel opens,
            // the settlement page is hidden, and the drops wait for BtnFailVideoPageClose.
            if (Datapool.me.live <= 0)
            {
                BtnFailVideoPageClose();
            }
            else
            {
                Startup.me.UI_Relive.gameObject.SetActive(true);
                SettlementPage.SetActive(false);
            }
        }

        // Runs on both branches. Each call adds the Temp values into the totals again.
        SavaTempData();
 
        
    }

    /// <summary>
    /// Adds each Temp counter to its running total, for example KillEnemyCount 40 plus
    /// TempKillEnemy 5 gives 45, then flushes Pref3. The Temp values are not reset here.
    /// </summary>
    public void SavaTempData()
    {
        Datapool.me.PassRoomNum += Datapool.me.TempPassRoom;
        Datapool.me.KillEnemyCount += Datapool.me.TempKillEnemy;
        Datapool.me.GetCoin += Datapool.me.TempGetCoin;
        Datapool.me.KillBossCount += Datapool.me.TempKillBoss;
        Datapool.me.CollectEquiment += Datapool.me.TempGetEquiment;

        Pref3.Flush();
    }

    /// <summary>
    /// Ends the relive step on a loss. It hides HeadPop, fills the fail drop slots and shows the
    /// settlement and fail pages together.
    /// </summary>
    public void BtnFailVideoPageClose()
    {
        Startup.me.HeadPop.gameObject.SetActive(false);
        // Fills the fail list because isVictory is false on this path.
        ShowDropItem();
        this.FailVideoPage.SetActive(false);
        this.VictoryPage.SetActive(false);


        this.SettlementPage.SetActive(true);
        this.FailPage.SetActive(true);

        //玩家失败
        ResultText.text = "Fail";
    }

    /// <summary>
    /// 清除失败奖励面板
    /// </summary>
    public void ClearFailDropList()
    {
        // Resets both free-slot markers, info and isCellNotEmpty, so either test in GetEmptyItem
        // sees the slot as free. Every slot needs children named itemImg, PartCount_bg and Star,
        // or Find returns null here.
        for (int i = 0; i < FailDropItemList.Length; i++)
        {
            FailDropItemList[i].info = null;
            FailDropItemList[i].isCellNotEmpty = false;
      
            FailDropItemList[i].transform.Find("itemImg").gameObject.SetActive(false);
            FailDropItemList[i].transform.Find("PartCount_bg").gameObject.SetActive(false);
            FailDropItemList[i].transform.Find("Star").gameObject.SetActive(false);
        }
        // A second pass hides the slot objects themselves. GetEmptyItem reactivates them one at a
        // time as they are filled.
        for (int i = 0; i < FailDropItemList.Length; i++)
        {
            FailDropItemList[i].gameObject.SetActive(false);
        }
    }


    /// <summary>
    /// 清除胜利奖励面板
    /// </summary>
    public void ClearVictoryDropList()
    {
        // Mirrors ClearFailDropList for the victory slots and needs the same child names.
        for (int i = 0; i < VictoryDropItemList.Length; i++)
        {
            VictoryDropItemList[i].info = null;
            VictoryDropItemList[i].isCellNotEmpty = false;
           
            VictoryDropItemList[i].transform.Find("itemImg").gameObject.SetActive(false);
            VictoryDropItemList[i].transform.Find("PartCount_bg").gameObject.SetActive(false);
            VictoryDropItemList[i].transform.Find("Star").gameObject.SetActive(false);
        }
        for (int i = 0; i < VictoryDropItemList.Length; i++)
        {
            VictoryDropItemList[i].gameObject.SetActive(false);
        }
    }



    public void ShowExtraItem()
    {
        // The diamond text shows PassLevelCoin2 and the coin text shows PassLevelCoin.
        DiamondCountText.text = Datapool.me.PassLevelCoin2.ToString();
        CoinCountText.text = Datapool.me.PassLevelCoin.ToString();

        PackageItemData packageItemData;


        // Index 0 means no bonus drop. Glasses are checked first, then safecover, then clothing,
        // and only the first nonzero one is shown. If all three are 0, ExtraEquiment keeps
        // whatever it held before.
        if (Datapool.me.PassLevelGlassPackageIndex != 0)
        {
            packageItemData = Datapool.me.GetPackageItemData(E_PackageType.glasses, Datapool.me.PassLevelGlassPackageIndex);
          
            this.ExtraEquiment.InitEquiment(E_DropItemType.equiment, packageItemData);
        }
        else if (Datapool.me.PassLevelSaveCoverPackageIndex != 0)
        {
            packageItemData = Datapool.me.GetPackageItemData(E_PackageType.safecover, Datapool.me.PassLevelSaveCoverPackageIndex);
         
            this.ExtraEquiment.InitEquiment(E_DropItemType.equiment, packageItemData);
        }
        else if (Datapool.me.PassLevelClosingPackageIndex != 0)
        {
            packageItemData = Datapool.me.GetPackageItemData(E_PackageType.clothing, Datapool.me.PassLevelClosingPackageIndex);
            
            this.ExtraEquiment.InitEquiment(E_DropItemType.equiment, packageItemData);
        }

    }

    /// <summary>
    /// 显示物品掉落
    /// </summary>
    public void ShowDropItem()
    {

        // Both lists are cleared so that nothing from an earlier result remains, whichever list
        // this call fills.
        this.ClearFailDropList();
        this.ClearVictoryDropList();

        // Each of the three upgrade-part tiers takes one slot holding its whole count, and only
        // when that count is above 0.
        if (Datapool.me.LevelDrop_UpdatePart1Number > 0)
        {
            GetEmptyItem().InitLevelPart(E_DropItemType.juniorpart, Datapool.me.LevelDrop_UpdatePart1Number);
        }

        if (Datapool.me.LevelDrop_UpdatePart2Number > 0)
        {
            GetEmptyItem().InitLevelPart(E_DropItemType.middlepart, Datapool.me.LevelDrop_UpdatePart2Number);
        }

        if (Datapool.me.LevelDrop_UpdatePart3Number > 0)
        {
            GetEmptyItem().InitLevelPart(E_DropItemType.seniorpart, Datapool.me.LevelDrop_UpdatePart3Number);
        }

        PackageItemData packageItemData;

        // Each entry in DropPartList takes its own slot and carries its own number.
        if (Datapool.me.DropPartList.Count > 0) //第一步掉落的
        {
            //碎片
            for (int i = 0; i < Datapool.me.DropPartList.Count; i++)
            {

                packageItemData = Datapool.me.GetPackageItemData(E_PackageType.part, Datapool.me.DropPartList[i].PackageIndex);
                GetEmptyItem().InitStarPart(E_DropItemType.part, packageItemData, Datapool.me.DropPartList[i].number);
            }
        }

        if (Datapool.me.DropGlassPackageIndexList.Count > 0)
        {
            //装备：眼镜
            for (int i = 0; i < Datapool.me.DropGlassPackageIndexList.Count; i++)
            {

                packageItemData = Datapool.me.GetPackageItemData(E_PackageType.glasses, Datapool.me.DropGlassPackageIndexList[i]);
                GetEmptyItem().InitEquiment(E_DropItemType.equiment, packageItemData);
                Startup.me.UI_Equipment.NewGlassIcon.SetActive(true);
            }
            Startup.me.NewEquimentIcon.SetActive(true);
        }

        if (Datapool.me.DropSaveCoverPackageIndexList.Count > 0)
        {
            //装备：护具
            for (int i = 0; i < Datapool.me.DropSaveCoverPackageIndexList.Count; i++)
            {

                packageItemData = Datapool.me.GetPackageItemData(E_PackageType.safecover, Datapool.me.DropSaveCoverPackageIndexList[i]);
                GetEmptyItem().InitEquiment(E_DropItemType.equiment, packageItemData);
                Startup.me.UI_Equipment.NewSaveCover.SetActive(true);
            }
            Startup.me.NewEquimentIcon.SetActive(true);
        }

        if (Datapool.me.DropClosingPackageIndexList.Count > 0)
        {
            //装备：衣服
            for (int i = 0; i < Datapool.me.DropClosingPackageIndexList.Count; i++)
            {

                packageItemData = Datapool.me.GetPackageItemData(E_PackageType.clothing, Datapool.me.DropClosingPackageIndexList[i]);
                GetEmptyItem().InitEquiment(E_DropItemType.equiment, packageItemData);
                Startup.me.UI_Equipment.NewClothingIcon.SetActive(true);
            }
            Startup.me.NewEquimentIcon.SetActive(true);
        }

        // Each stone drop takes a slot and is set up through InitStone.
        if (Datapool.me.DropStonePackageIndexList.Count > 0)
        {
            //矿石
            for (int i = 0; i < Datapool.me.DropStonePackageIndexList.Count; i++)
            {

                packageItemData = Datapool.me.GetPackageItemData(E_PackageType.stone, Datapool.me.DropStonePackageIndexList[i]);
                GetEmptyItem().InitStone(E_DropItemType.stone, packageItemData);
            }
        }

    }
    /// <summary>
    /// 获取空的物品
    /// </summary>
    public BattleDropItem GetEmptyItem()
    {
        // Returns the first free slot in the list chosen by isVictory and activates it. It returns
        // null when every slot is taken. ShowDropItem calls an Init method on the result directly,
        // so each list needs as many slots as a result can drop.
        if (isVictory)
        {
            for (int i = 0; i < VictoryDropItemList.Length; i++)
            {
                if (!VictoryDropItemList[i].isCellNotEmpty)
                {
                    VictoryDropItemList[i].gameObject.SetActive(true);
                    return VictoryDropItemList[i];
                }
            }
        }
        else
        {
            for (int i = 0; i < FailDropItemList.Length; i++)
            {
                // Fail slots count as free when info is null, while victory slots use
                // isCellNotEmpty. The clear methods reset both fields.
                if (FailDropItemList[i].info == null)
                {
                    FailDropItemList[i].gameObject.SetActive(true);
                    return FailDropItemList[i];
                }
            }
        }
        return null;
   
    }
}
