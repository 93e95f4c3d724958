/*
 * Runs the shop screen. On enable it refreshes time-based data, shows ad-box progress, and prices
 * the equipment and part shelves from the player's passed-level count and per-tier purchase
 * counts. Most purchases follow one pattern: a Btn_Show… method checks the balance, fills and
 * opens a dialog, and stores the pending choice in fields (packageType, partType, partPrice,
 * StoneId, StoneNum). The matching Btn_Buy… method reads those fields, charges, and adds items
 * through Datapool. It then shows the success page, queues LateShowMsg and AfterBuyEffet with
 * Invoke, and flushes Pref3. The same component also handles ad rewards, two ad boxes, two
 * fixed-price packs and Coin2-paid rerolls of the daily part and stone offers, while most
 * persistent state lives in the Datapool and PlayerDataInfo singletons.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class UI_Shop : MonoBehaviour
{
	/// <summary>
	/// Coin2 price of one daily stone: Btn_ShowBuyStoneDialog compares against it, and Btn_BuyStone
	/// charges it and prints it in the success message.
	/// </summary>
	public int StonePrice = 96;
	/// <summary>
	/// Per-slot chance, used in ResetDailyStone, that a slot's stone is made for an owned gun;
	/// otherwise an unowned gun is used when one exists.
	/// </summary>
	[TooltipAttribute("每日宝石刷新概率")]
	public float StoneRefreshProbability = 0.8f;
	/// <summary>
	/// Index into DailyStoneList of the stone picked in Btn_ShowBuyStoneDialog; stays -1 until a
	/// stone dialog has been opened.
	/// </summary>
	private int StoneNum = -1;
	/// <summary>
	/// Which part offer the open part dialog refers to: 1 to 3 are the tiered parts, 4 to 6 the
	/// three daily slots. Btn_ShowBuyPartDialog sets it and Btn_BuyPart switches on it.
	/// </summary>
	private int partType = 1;
	public Animation PageAnim;
	public AnimationClip PageMoveInClip;
	public AnimationClip PageMoveOutClip;
	public GameObject BuyDimondDialog;
	public GameObject BuyEquimentDialog;
	public GameObject BuyStoneDialog;
	public GameObject BuyPartDialog;
	public GameObject BuySuccessPage;
	public Image Ad5CountImg;
	public Image Ad10CountImg;
	public Text Ad5Text;
	public Text Ad10Text;
	public Text Ad5Tips;
	public Text Ad10Tips;
	public GameObject FiveAdBoxCanOpenEffect;
	public GameObject FiveAdBoxMask;
	public GameObject TenAdBoxCanOpenEffect;
	public GameObject TenAdBoxMask;
	public List<int> gunLevelList;
	public Text GlassesPrice;
	public Text SafecoverPrice;
	public Text ClothingPrice;
	public Text Part1Price;
	public Text Part2Price;
	public Text Part3Price;
	public Text BuyPartDialogTitle;
	public Text PartTypeText;
	public Text BuyDialogDesc;
	public Text EquiName;
	public Text EquiLevel;
	public Text PropertyDesc;
	public Text EquPrice;
	public Image EquiImg;
	public Text BuyStoneDialogDesc;
	public Text StoneTypeText;
	public Text StoneDesc;
	public Text StoneName;
	public Transform[] StoneDetailPagePos;
	public Transform[] PartPagePos;
	public Text PartNameDesc;
	public Image PartImg;
	public Text PartDesc;
	public Image DailySellPart1;
	public Image DailySellPart2;
	public Image DailySellPart3;
	public Text DailySellPart1Name;
	public Text DailySellPart2Name;
	public Text DailySellPart3Name;
	public GameObject DailySellPart1PriceBg;
	public GameObject DailySellPart2PriceBg;
	public GameObject DailySellPart3PriceBg;
	public GameObject DailySellPart1Finish;
	public GameObject DailySellPart2Finish;
	public GameObject DailySellPart3Finish;
	public GameObject ItemRefreshPage;
	public GameObject SetMealA;
	public GameObject SetMealB;
	public AfterBuySetmealB AfterBuySetmealB;
	/// <summary>
	/// Text for LateShowMsg. Each purchase sets it just before Invoke("LateShowMsg", 0.3f), so if a
	/// second purchase sets it within 0.3 s, both pending calls show the newer text.
	/// </summary>
	private string Message = string.Empty;
	public Image GoodsImg;
	public GameObject Light;
	public Transform[] DailyStoneList;
	/// <summary>
	/// Equipment slot chosen in Btn_ShowBuyDialog; Btn_BuyEquiment switches on it, and it keeps its
	/// last value after the dialog closes.
	/// </summary>
	private E_PackageType packageType;
	/// <summary>
	/// Stone id pending purchase. Btn_ShowBuyStoneDialog sets it from the daily slot, MakeStoneId
	/// also overwrites it on every call, and Btn_BuyStone does nothing while it is 0.
	/// </summary>
	private int StoneId;
	/// <summary>
	/// Coin price for the open part dialog: the count-squared formula for tiers 1 to 3, or the
	/// fixed 850 or 2000 that SetBuyDailyPartDialog stores for slots 4 to 6.
	/// </summary>
	private int partPrice;
	/// <summary>
	/// Which daily offer the refresh page rerolls; set by ShowRefreshDialog, read by Btn_Refresh.
	/// </summary>
	private RefreshType refreshType = RefreshType.part;
	#region /***生命周期***/
	// Use this for initialization
	void Start ()
	{
		
	}

	/// <summary>
	/// Runs every time the shop is shown, so labels track current data. CheckTimeUpdateData is
	/// called before any value is read, so whatever it updates is what gets displayed.
	/// </summary>
	private void OnEnable()
	{
		TimeCompare.me.CheckTimeUpdateData();
		SetAdGetBox();
		// Equipment price is twice the passed-level count with a floor of 10: 3 levels gives 6,
		// raised to 10, while 12 levels gives 24. Btn_ShowBuyDialog repeats the same formula.
		int level = GetMaxGunLevel() * 2;
        if (level < 10)
        {
            level = 10;
        }
		//帽子价格
		GlassesPrice.text = level.ToString();
		
		//护盾价格
		SafecoverPrice.text = level.ToString();

		//衣服价格
		ClothingPrice.text = level.ToString();

		//碎片1
		Part1Price.text = (Datapool.me.Part1BuyCount * Datapool.me.Part1BuyCount * 10).ToString();

		//碎片2
		Part2Price.text = (Datapool.me.Part2BuyCount * Datapool.me.Part2BuyCount * 50).ToString();

		//碎片3
		Part3Price.text = (Datapool.me.Part3BuyCount * Datapool.me.Part3BuyCount * 200).ToString();

		// Both daily shelves are redrawn from saved ids and states; neither offer is rerolled
		// here.
		InitDailySellState();
		InitDailyStoneUI();
	}

	/// <summary>
	/// 设置每日配件按钮状态
	/// </summary>
	public void InitDailySellState()
	{
		// Only slots saved as bought (state 1) are switched to the finished look; nothing here
		// switches them back, so rerolls rely on InitDailySell resetting the badges first.
		if (Datapool.me.DailySell1State == 1)
		{
			DailySellPart1PriceBg.SetActive(false);
			DailySellPart1Finish.SetActive(true);
		}
		if (Datapool.me.DailySell2State == 1)
		{
			DailySellPart2PriceBg.SetActive(false);
			DailySellPart2Finish.SetActive(true);
		}
		if (Datapool.me.DailySell3State == 1)
		{
			DailySellPart3PriceBg.SetActive(false);
			DailySellPart3Finish.SetActive(true);
		}
		// A slot id of 0 is skipped, leaving that slot's icon and name as they were.
		if (Datapool.me.DailySell1ID != 0)
		{
			EasyExcelGenerated.Part partData1 = StaticDataHelper.me.GetPartData(Datapool.me.DailySell1ID);
			DailySellPart1.sprite = Resources.Load<Sprite>(partData1.IconPath);
			DailySellPart1.SetNativeSize();
			DailySellPart1Name.text = GUtil.GetLanguageString(partData1.Name);
		}
		if (Datapool.me.DailySell2ID != 0)
		{
			EasyExcelGenerated.Part partData2 = StaticDataHelper.me.GetPartData(Datapool.me.DailySell2ID);
			DailySellPart2.sprite = Resources.Load<Sprite>(partData2.IconPath);
			DailySellPart2.SetNativeSize();
			DailySellPart2Name.text = GUtil.GetLanguageString(partData2.Name);
		}
		if (Datapool.me.DailySell3ID != 0)
		{
			EasyExcelGenerated.Part partData3 = StaticDataHelper.me.GetPartData(Datapool.me.DailySell3ID);
			DailySellPart3.sprite = Resources.Load<Sprite>(partData3.IconPath);
			DailySellPart3.SetNativeSize();
			DailySellPart3Name.text = GUtil.GetLanguageString(partData3.Name);
		}
	}

	/// <summary>
	/// Sets the three tier labels to their base prices, which are what the count-squared formula
	/// gives at a count of 1.
	/// </summary>
	public void InitDailySellPartPrice()
	{
		Part1Price.text = "10";

		//碎片2
		Part2Price.text = "50";

		//碎片3
		Part3Price.text = "200";
	}
	
	/// <summary>
	/// 返回主菜单
	/// </summary>
	public void Btn_Back()
	{
		// Fades the shared mask in first; the page swap itself happens in UIChangeEnd once the
		// screen is covered.
		Startup.me.UIChangeMask.gameObject.SetActive(true);
		Startup.me.UIChangeMask.DOFade(1.0f, Startup.me.UIChangeMaskFadeTime).OnComplete(UIChangeEnd);
	}

	void UIChangeEnd()
	{
		// The fade-out starts first and the pages are swapped while it runs; the mask object is
		// deactivated only when the fade-out completes.
		Startup.me.UIChangeMask.DOFade(0.0f, Startup.me.UIChangeMaskFadeTime).OnComplete(()=>
		{
			Startup.me.UIChangeMask.gameObject.SetActive(false);
		});
		
			
		Startup.me.UI_Prepare.SetActive(true);
		// CloseOneLevelPage is a static delegate that can be unset, hence the null check before
		// calling it.
		if (MainPageBuildingClick.CloseOneLevelPage != null)
			MainPageBuildingClick.CloseOneLevelPage();
		
		Startup.me.Physics2DRaycaster.enabled = true;
		// Deactivated last; OnEnable rebuilds prices and offers the next time the shop opens.
		gameObject.SetActive(false);
	}

	public void HideThisPage()
	{
		gameObject.SetActive(false);
	}

	public void Btn_BuyDiamondClose()
	{
		BuyDimondDialog.SetActive(false);
	}

	//钻石界面免费获取宝箱按钮
	public void Btn_AdGetBox()
	{
		// At exactly 10 claimed ad boxes the button only shows a message; SetAdGetBox's 10-box bar
		// is full at that count.
		if (Datapool.me.AdGetBoxCount == 10)
		{
			Startup.me.ShowMessage(GUtil.GetLanguageString(379));
			return;
		}
		// With RemoveAd set the reward is granted at once, with no video shown.
		if (Datapool.me.RemoveAd == 1)
		{
			AfterAd();
			return;
		}

	    if (!UPLTV.me.IsVideoReady())
	    {
	        Startup.me.ShowMessage(GUtil.GetLanguageString(1139));
	        return;
	    }
	    
	    UPLTV.me.ShowVideo(AdType.ShopBox);
	    // The handler is attached after ShowVideo; UPLTV clears it once the reward is given.
	    UPLTV.me.OnAdEnd += AfterAd;
	}

	public void AfterAd()
	{
		// The count is raised before FinishAdGiveReward reads it, so the first claim uses the
		// adboxreward row for 1, not 0.
		Datapool.me.AdGetBoxCount +=1;
		SetAdGetBox();
		FinishAdGiveReward();
	}

	public void FinishAdGiveReward()
	{
		// Rolls each reward in a fixed order and grants only the first that succeeds: junior
		// parts, then six specific parts, then Coin, then Coin2. A later rate is only reached when
		// every earlier roll fails, and if all fail nothing is given.
		EasyExcelGenerated.adboxreward _Data = StaticDataHelper.me.GetAdBoxData(Datapool.me.AdGetBoxCount);

		if (GUtil.RandomBool(_Data.JuniorPartRate)) 
		{
			int _PartLevel = PlayerDataInfo.me.PassLevelNumber + 1;
			// Junior parts scale with passed levels: at PassLevelNumber 4 the Range arguments are
			// 50 + JuniorPartMultipleMin and 50 + JuniorPartMultipleMax + 1.
			int _Get = GUtil.Range(_PartLevel * 10 + _Data.JuniorPartMultipleMin, _PartLevel * 10 + _Data.JuniorPartMultipleMax + 1);
			Datapool.me.UpdatePart1 += _Get;
			SetSuccessPageInfo(Contant.JuniorPartIconPath, GUtil.GetLanguageString(380) + _Get + GUtil.GetLanguageString(381));
			Startup.me.GoodsDetail.InitPart(1, _Get);
			BuySuccessPage.SetActive(true);
			// AfterBuyEffet is called by name one second later to run the second animation stage;
			// Invoke takes a string, so renaming the method breaks every such call without a
			// compile error.
			Invoke("AfterBuyEffet", 1f);
			// Pref3 is flushed after Datapool changes, and the return stops any further reward
			// rolls.
			Pref3.Flush ();
			return;
		}
		if (GUtil.RandomBool(_Data.Part1Rate))
		{
			// Each part count is drawn between the row's min and max, with max + 1 passed as the
			// upper argument as elsewhere in this method.
			int _PartNum = GUtil.Range(_Data.Part1NumMin, _Data.Part1NumMax + 1);
			Datapool.me.AddPackageItem(E_PackageType.part, _Data.Part1Id, _PartNum);
			EasyExcelGenerated.Part _Part = StaticDataHelper.me.GetPartData(_Data.Part1Id);
			SetSuccessPageInfo(_Part.IconPath, GUtil.GetLanguageString(382) + GUtil.GetLanguageString(_Part.Name) + _PartNum + GUtil.GetLanguageString(381));
			Startup.me.GoodsDetail.InitPart(_Data.Part1Id, _PartNum);
			BuySuccessPage.SetActive(true);
			Invoke("AfterBuyEffet", 1f);
			Pref3.Flush ();
			return;
		}
		if (GUtil.RandomBool(_Data.Part2Rate))
		{
			int _PartNum = GUtil.Range(_Data.Part2NumMin, _Data.Part2NumMax + 1);
			Datapool.me.AddPackageItem(E_PackageType.part, _Data.Part2Id, _PartNum);
			EasyExcelGenerated.Part _Part = StaticDataHelper.me.GetPartData(_Data.Part2Id);
			SetSuccessPageInfo(_Part.IconPath, GUtil.GetLanguageString(382) + GUtil.GetLanguageString(_Part.Name) + _PartNum + GUtil.GetLanguageString(381));
			Startup.me.GoodsDetail.InitPart(_Data.Part2Id, _PartNum);
			BuySuccessPage.SetActive(true);
			Invoke("AfterBuyEffet", 1f);
			Pref3.Flush ();
			return;
		}
		if (GUtil.RandomBool(_Data.Part3Rate))
		{
			int _PartNum = GUtil.Range(_Data.Part3NumMin, _Data.Part3NumMax + 1);
			Datapool.me.AddPackageItem(E_PackageType.part, _Data.Part3Id, _PartNum);
			EasyExcelGenerated.Part _Part = StaticDataHelper.me.GetPartData(_Data.Part3Id);
			SetSuccessPageInfo(_Part.IconPath, GUtil.GetLanguageString(382) + GUtil.GetLanguageString(_Part.Name) + _PartNum + GUtil.GetLanguageString(381));
			Startup.me.GoodsDetail.InitPart(_Data.Part3Id, _PartNum);
			BuySuccessPage.SetActive(true);
			Invoke("AfterBuyEffet", 1f);
			Pref3.Flush ();
			return;
		}
		if (GUtil.RandomBool(_Data.Part4Rate))
		{
			int _PartNum = GUtil.Range(_Data.Part4NumMin, _Data.Part4NumMax + 1);
			Datapool.me.AddPackageItem(E_PackageType.part, _Data.Part4Id, _PartNum);
			EasyExcelGenerated.Part _Part = StaticDataHelper.me.GetPartData(_Data.Part4Id);
			SetSuccessPageInfo(_Part.IconPath, GUtil.GetLanguageString(382) + GUtil.GetLanguageString(_Part.Name) + _PartNum + GUtil.GetLanguageString(381));
			Startup.me.GoodsDetail.InitPart(_Data.Part4Id, _PartNum);
			BuySuccessPage.SetActive(true);
			Invoke("AfterBuyEffet", 1f);
			Pref3.Flush ();
			return;
		}
		if (GUtil.RandomBool(_Data.Part5Rate))
		{
			int _PartNum = GUtil.Range(_Data.Part5NumMin, _Data.Part5NumMax + 1);
			Datapool.me.AddPackageItem(E_PackageType.part, _Data.Part5Id, _PartNum);
			EasyExcelGenerated.Part _Part = StaticDataHelper.me.GetPartData(_Data.Part5Id);
			SetSuccessPageInfo(_Part.IconPath, GUtil.GetLanguageString(382) + GUtil.GetLanguageString(_Part.Name) + _PartNum + GUtil.GetLanguageString(381));
			Startup.me.GoodsDetail.InitPart(_Data.Part5Id, _PartNum);
			BuySuccessPage.SetActive(true);
			Invoke("AfterBuyEffet", 1f);
			Pref3.Flush ();
			return;
		}
		if (GUtil.RandomBool(_Data.Part6Rate))
		{
			int _PartNum = GUtil.Range(_Data.Part6NumMin, _Data.Part6NumMax + 1);
			Datapool.me.AddPackageItem(E_PackageType.part, _Data.Part6Id, _PartNum);
			EasyExcelGenerated.Part _Part = StaticDataHelper.me.GetPartData(_Data.Part6Id);
			SetSuccessPageInfo(_Part.IconPath, GUtil.GetLanguageString(382) + GUtil.GetLanguageString(_Part.Name) + _PartNum + GUtil.GetLanguageString(381));
			Startup.me.GoodsDetail.InitPart(_Data.Part6Id, _PartNum);
			BuySuccessPage.SetActive(true);
			Invoke("AfterBuyEffet", 1f);
			Pref3.Flush ();
			return;
		}
		
		if (GUtil.RandomBool(_Data.CoinRate))
		{
			int _Level = PlayerDataInfo.me.PassLevelNumber + 1;
			// Coins scale with the square of passed levels plus one: at PassLevelNumber 9 the
			// Range arguments are 100 + CoinMultipleMin and 100 + CoinMultipleMax + 1.
			int _CoinNum = GUtil.Range(_Level * _Level + _Data.CoinMultipleMin, _Level * _Level + _Data.CoinMultipleMax + 1);
			Datapool.me.Coin += _CoinNum;
			Startup.me.ShowMessage(GUtil.GetLanguageString(382) + _CoinNum + GUtil.GetLanguageString(383));
            // Coin and Coin2 rewards use a toast and the coin effect instead of BuySuccessPage and
            // GoodsDetail.
            Startup.me.CoinEffectController.ShowCoinEffect(1);
            Pref3.Flush ();

			return;
		}
		if (GUtil.RandomBool(_Data.DimondRate))
		{
			int _DimondNum = GUtil.Range(_Data.DimondNumMin, _Data.DimondNumMax + 1);
			Datapool.me.Coin2 += _DimondNum;
			Startup.me.ShowMessage(GUtil.GetLanguageString(382) + _DimondNum + GUtil.GetLanguageString(384));
            Startup.me.CoinEffectController.ShowCoinEffect(2);
            Pref3.Flush ();
			return;
		}
	}
	
	/// <summary>
	/// Resets both boxes to locked, then unlocks them from the ad count and OpenBoxCount; OnEnable
	/// and AfterAd both call it.
	/// </summary>
	public void SetAdGetBox()
	{
		int _Count = Datapool.me.AdGetBoxCount;
		Ad5Tips.text = GUtil.GetLanguageString(300);
		Ad10Tips.text = GUtil.GetLanguageString(301);
		FiveAdBoxCanOpenEffect.SetActive(false);
		FiveAdBoxMask.SetActive(true);
		TenAdBoxCanOpenEffect.SetActive(false);
		TenAdBoxMask.SetActive(true);
		if (_Count >= 5)
		{
			// OpenBoxCount is shared by both boxes. The 5-box is open while fewer than 1 box has
			// been opened, and the 10-box once exactly 1 has been opened, so the 5-box must be
			// opened first.
			if (Datapool.me.OpenBoxCount < 1)
			{
				FiveAdBoxCanOpenEffect.SetActive(true);
				FiveAdBoxMask.SetActive(false);
			}
			else
			{
				FiveAdBoxCanOpenEffect.SetActive(false);
				FiveAdBoxMask.SetActive(true);
				Ad5Tips.text = GUtil.GetLanguageString(385);
			}
		}
		if (_Count >= 10)
		{
			if (Datapool.me.OpenBoxCount == 1)
			{
				TenAdBoxCanOpenEffect.SetActive(true);
				TenAdBoxMask.SetActive(false);
			}
			else if (Datapool.me.OpenBoxCount >= 2)
			{
				TenAdBoxCanOpenEffect.SetActive(false);
				TenAdBoxMask.SetActive(true);
				Ad10Tips.text = GUtil.GetLanguageString(385);
			}
		}
		
		// The 5-box bar fills twice as fast: 3 ads give 0.6 on it and 0.3 on the 10-box bar. Above
		// 5 ads the value passes 1, which Image.fillAmount clamps.
		Ad5CountImg.fillAmount = _Count / 10.0f * 2;
		Ad10CountImg.fillAmount = _Count / 10.0f;
		
		// The 5-box label stops at 5, while the 10-box label shows the raw count.
		if (_Count <= 5)
		{
			Ad5Text.text = _Count.ToString();
		}else
		{
			Ad5Text.text = "5";
		}
		Ad10Text.text = _Count.ToString();
		
	}

	/// <summary>
	/// Box type last passed to OpenBoxPage, stored before UI_Box is activated.
	/// </summary>
	public int BoxCountType;

	public void OpenBoxPage(int boxType)
	{
		BoxCountType = boxType;
		Startup.me.UI_Box.SetActive(true);
	}

	/// <summary>
	/// Grants one equipment piece for a random slot at the passed-level count. OpenBoxCount is
	/// raised first, and that count is what moves SetAdGetBox from the 5-box to the 10-box.
	/// </summary>
	public void Ad5BoxClick()
	{
		Datapool.me.OpenBoxCount +=1;

		int head = 30000000;
		int quality = 0;
		
		// type serves twice: as the type field of the id and, cast to E_PackageType, as the
		// package slot. Btn_BuyEquiment pairs clothing with 1, glasses with 2 and safecover with 3
		// the same way.
		int type = GUtil.Range(1, 4);

		int level = GetMaxGunLevel();
		// Quality rolls cascade: 0.04% for quality 5, then 2% of the remaining cases for 4,
		// otherwise 3.
		if (GUtil.RandomBool(0.0004f))
		{
			quality = 5;
		}else if (GUtil.RandomBool(0.02f))
		{
			quality = 4;
		}else
		{
			quality = 3;
		}
		// Worked id: quality 4, type 2, level 7 gives 30000000 + 400000 + 2000 + 7 = 30402007.
		int id = head + quality * 100000 + type * 1000 + level;
			
		// AddPackageItem returns an index, which GetPackageItemData and SetPackageItemNew then
		// take to reach the same item.
		int Index = Datapool.me.AddPackageItem((E_PackageType) type, id, 1);

		PackageItemData itemData = Datapool.me.GetPackageItemData((E_PackageType) type, Index);
		Startup.me.GoodsDetail.InitEquipment(itemData, level);
		Datapool.me.SetPackageItemNew((E_PackageType) type, Index, true);
		Startup.me.NewEquimentIcon.SetActive(true);

		SetSuccessPageInfo(itemData.equipment.IconPath, GUtil.GetLanguageString(382) + GUtil.GetLanguageString(386) + level + GUtil.GetLanguageString(itemData.equipment.Name));
		
		BuySuccessPage.SetActive(true);
		Invoke("AfterBuyEffet", 1f);
		
		FiveAdBoxCanOpenEffect.SetActive(false);
		FiveAdBoxMask.SetActive(true);
		Ad5Tips.text = GUtil.GetLanguageString(385);
		Pref3.Flush ();
	}

	/// <summary>
	/// Grants one stone for a randomly chosen owned gun. Gun ids run from 1 to Contant.gunNumber,
	/// and the pick indexes the owned list, so at least one owned gun is required.
	/// </summary>
	public void Ad10BoxClick()
	{
		Datapool.me.OpenBoxCount +=1;

		List<int> _GunList = new List<int>();
		for (int i = 1; i <= Contant.gunNumber; i++)
		{
			if (Datapool.me.GetGunHave(i))
			{
				_GunList.Add(i);
			}
		}
		
		// MakeStoneId also writes this id into the StoneId field as a side effect.
		int id = MakeStoneId(_GunList[GUtil.Range(0, _GunList.Count)]);
	
		int Index = Datapool.me.AddPackageItem(E_PackageType.stone, id, 1);

		PackageItemData itemData = Datapool.me.GetPackageItemData(E_PackageType.stone, Index);
		SetSuccessPageInfo(itemData.store.IconPath, GUtil.GetLanguageString(387) + GUtil.GetLanguageString(itemData.store.Name));
		Startup.me.GoodsDetail.InitStone(itemData);
		BuySuccessPage.SetActive(true);
		Invoke("AfterBuyEffet", 1f);
		
		TenAdBoxCanOpenEffect.SetActive(false);
		TenAdBoxMask.SetActive(true);
		Ad10Tips.text = GUtil.GetLanguageString(385);
		Pref3.Flush ();
	}
	
	#endregion

	#region /***装备***/
	/// <summary>
	/// Receives the clicked shelf object, and its tag (glasses, safecover or clothing) selects the
	/// slot. If Coin2 is short it opens BuyDimondDialog instead and leaves packageType unchanged.
	/// </summary>
	public void Btn_ShowBuyDialog(GameObject equiType)
	{
		int level = GetMaxGunLevel();
		int _Level = GetMaxGunLevel() * 2;
        if (_Level < 10)
        {
        	_Level = 10;
        }
		// The price label is written before the balance check; Btn_BuyEquiment later parses this
		// label to charge, so the label is the source of the charged amount.
		EquPrice.text = _Level.ToString();
		if (Datapool.me.Coin2 < _Level)
		{
			BuyDimondDialog.SetActive(true);
			return;
		}
		BuyEquimentDialog.SetActive(true);
		if (equiType.CompareTag("glasses"))
		{
			packageType = E_PackageType.glasses;
			BuyDialogDesc.text = GUtil.GetLanguageString(316);

			SetBuyEquiDialog(GUtil.GetLanguageString(317) + level, level, "equiment/glass", GUtil.GetLanguageString(318));
			return;
		}else if (equiType.CompareTag("safecover"))
		{
			packageType = E_PackageType.safecover;
			BuyDialogDesc.text = GUtil.GetLanguageString(319);
			
			SetBuyEquiDialog(GUtil.GetLanguageString(320) + level, level, "equiment/dun", GUtil.GetLanguageString(321));
			return;
		}else if (equiType.CompareTag("clothing"))
		{
			packageType = E_PackageType.clothing;
			BuyDialogDesc.text = GUtil.GetLanguageString(322);
			
			SetBuyEquiDialog(GUtil.GetLanguageString(323) + level, level, "equiment/clothing", GUtil.GetLanguageString(324));
		}
	}

	/// <summary>
	/// Chooses one of six icons by level band, appending 1 for levels 1 to 10 up to 6 for 51 to 60,
	/// so level 25 loads "equiment/glass3". Outside 1 to 60 the previous sprite is kept but still
	/// resized.
	/// </summary>
	public void SetBuyEquiDialog(string name, int level, string path, string Property)
	{
		EquiName.text = name;
		EquiLevel.text = level.ToString();
		if (level >= 1 && level <= 10)
		{
			EquiImg.sprite = Resources.Load<Sprite>(path + 1);
		}else if (level >= 11 && level <= 20)
		{
			EquiImg.sprite = Resources.Load<Sprite>(path + 2);
		}
		else if (level >= 21 && level <= 30)
		{
			EquiImg.sprite = Resources.Load<Sprite>(path + 3);
		}
		else if (level >= 31 && level <= 40)
		{
			EquiImg.sprite = Resources.Load<Sprite>(path + 4);
		
		}
		else if (level >= 41 && level <= 50)
		{
			EquiImg.sprite = Resources.Load<Sprite>(path + 5);
		
		}
		else if (level >= 51 && level <= 60)
		{
			EquiImg.sprite = Resources.Load<Sprite>(path + 6);
			
		}
		EquiImg.SetNativeSize();
		PropertyDesc.text = Property;
	}

	/// <summary>
	/// Closes every purchase dialog at once, so a single close handler serves all of them.
	/// </summary>
	public void Btn_CloseBuyDialog()
	{
		BuyEquimentDialog.SetActive(false);
		BuyStoneDialog.SetActive(false);
		BuyPartDialog.SetActive(false);
		SetMealA.SetActive(false);
		SetMealB.SetActive(false);
		ItemRefreshPage.SetActive(false);
	}

	/// <summary>
	/// Second animation stage: hides the light, shows GoodsDetail's list and slides GoodsImg to
	/// (-149, 287) over 0.4 s, after which HideLight scales it to 1.
	/// </summary>
	public void AfterBuyEffet()
	{
		Light.SetActive(false);
		
			Startup.me.GoodsDetail.PageList.SetActive(true);
			// The tween is stored in the tweener field, and HideLight replaces it with the scale
			// tween.
			tweener = GoodsImg.GetComponent<RectTransform>()
				.DOAnchorPos(new Vector2(-149, 287), 0.4f)
				.SetEase(Ease.InOutQuad).OnComplete(HideLight);
			
	}
	public void HideLight()
	{
		tweener = GoodsImg.GetComponent<RectTransform>()
			.DOScale(new Vector3(1, 1, 1), 0.4f)
			.SetEase(Ease.OutBounce);

	}

	/// <summary>
	/// 购买装备
	/// </summary>
	public void Btn_BuyEquiment()
	{
		// Runs when the player confirms the equipment dialog and depends on packageType from
		// Btn_ShowBuyDialog. A passed-level count of 0 aborts with only a log line.
		int _maxLevel = GetMaxGunLevel();
		if (_maxLevel == 0)
		{
			Debug.Log("枪械最高等级获取失败");
			return;
		}
		int id = 0;
		int Index = 0;
		PackageItemData itemData = new PackageItemData();
        switch (packageType)
		{
			case E_PackageType.glasses:
				// The first argument is the type field of the id: 2 for glasses, 3 for safecover
				// and 1 for clothing, matching the cast in Ad5BoxClick.
				id = GetEquipmentId(2, _maxLevel);
				Index = Datapool.me.AddPackageItem(E_PackageType.glasses, id, 1);
				itemData = Datapool.me.GetPackageItemData(E_PackageType.glasses, Index);
				SetSuccessPageInfo(itemData.equipment.IconPath, GUtil.GetLanguageString(382) + GUtil.GetLanguageString(386) + _maxLevel + GUtil.GetLanguageString(itemData.equipment.Name));
				Startup.me.UI_Equipment.NewGlassIcon.SetActive(true);
				TDGAMission.OnCompleted(string.Format("Puchase Item glasses Level {0}", _maxLevel.ToString()));
                break;
			case E_PackageType.safecover:
				id = GetEquipmentId(3, _maxLevel);
				Index = Datapool.me.AddPackageItem(E_PackageType.safecover, id, 1);
				itemData = Datapool.me.GetPackageItemData(E_PackageType.safecover, Index);
				SetSuccessPageInfo(itemData.equipment.IconPath, GUtil.GetLanguageString(382) + GUtil.GetLanguageString(386) + _maxLevel + GUtil.GetLanguageString(itemData.equipment.Name));
				Startup.me.UI_Equipment.NewSaveCover.SetActive(true);
				TDGAMission.OnCompleted(string.Format("Puchase Item safecover Level {0}", _maxLevel.ToString()));
                break;
			case E_PackageType.clothing:
				id = GetEquipmentId(1, _maxLevel);
				Index = Datapool.me.AddPackageItem(E_PackageType.clothing, id, 1);
				itemData = Datapool.me.GetPackageItemData(E_PackageType.clothing, Index);
				SetSuccessPageInfo(itemData.equipment.IconPath, GUtil.GetLanguageString(382) + GUtil.GetLanguageString(386) + _maxLevel + GUtil.GetLanguageString(itemData.equipment.Name));
				Startup.me.UI_Equipment.NewClothingIcon.SetActive(true);
				TDGAMission.OnCompleted(string.Format("Puchase Item clothing Level {0}", _maxLevel.ToString()));
                break;
		}

		Message = GUtil.GetLanguageString(388) + EquPrice.text + GUtil.GetLanguageString(384) ;
		Invoke("LateShowMsg", 0.3f);
		Datapool.me.CollectEquiment += 1;
		// Coin2 is charged from the EquPrice text set in Btn_ShowBuyDialog, after the item has
		// been added.
		Datapool.me.Coin2 -= int.Parse(EquPrice.text);
		Datapool.me.SetPackageItemNew(packageType, Index, true);
		Startup.me.NewEquimentIcon.SetActive(true);
		Pref3.Flush ();

		BuyEquimentDialog.SetActive(false);
		BuySuccessPage.SetActive(true);
		Startup.me.NewEquimentIcon.SetActive(true);
		
		// GoodsDetail is filled now, one second before AfterBuyEffet activates its PageList.
		Startup.me.GoodsDetail.InitEquipment(itemData, _maxLevel);
		Invoke("AfterBuyEffet", 1f);
	}

	/// <summary>
	/// Rolls quality from the level-1 data row whatever the level argument is; level only fills the
	/// last digits of the id. The rolls cascade from 5 downward, and failing the first three yields
	/// 2.
	/// </summary>
	private int GetEquipmentId(int type, int level)
	{
		EasyExcelGenerated.level _LevelData = StaticDataHelper.me.GetLevelData(1);
		int head = 30000000;
		
		int quality = 0;
	
		if (GUtil.RandomBool(_LevelData.EquipmentQuality5))
		{
			quality = 5;
		}else if (GUtil.RandomBool(_LevelData.EquipmentQuality4))
		{
			quality = 4;
		}else if (GUtil.RandomBool(_LevelData.EquipmentQuality3))
		{
			quality = 3;
		}
		else if (GUtil.RandomBool(_LevelData.EquipmentQuality2))
		{
			quality = 2;
		}
		else
		{
			quality = 2;
		}
		int id = head + quality * 100000 + type * 1000 + level;
		return id;
	}

	/// <summary>
	/// Returns the passed-level count, which is 0 before any level is passed; Btn_BuyEquiment
	/// rejects that value.
	/// </summary>
	private int GetMaxGunLevel()
	{
		return PlayerDataInfo.me.PassLevelNumber;
	}

	
	#endregion

	#region /***配件***/

	/// <summary>
	/// 1 selects the part reroll and 2 the stone reroll; any other value keeps the previous
	/// refreshType.
	/// </summary>
	public void ShowRefreshDialog(int type)
	{
		ItemRefreshPage.SetActive(true);
		switch (type)
		{
			case 1:
				refreshType = RefreshType.part;
				break;
			case 2:
				refreshType = RefreshType.stone;
				break;
		}
	}
	
	/// <summary>
	/// The charge and reroll happen in the WithDimond methods; this page closes even when they open
	/// BuyDimondDialog instead.
	/// </summary>
	public void Btn_Refresh()
	{
		if (refreshType == RefreshType.part)
		{
			ResetDailySellWithDimond();
		}else if (refreshType == RefreshType.stone)
		{
			ResetDailyStoneWithDimond();
		}
		ItemRefreshPage.SetActive(false);
	}
	//宝石用钻石刷新
	public void ResetDailyStoneWithDimond()
	{
		// Costs 50 Coin2. States are cleared before new ids are drawn, so every slot shows as
		// buyable again afterwards.
		if (Datapool.me.Coin2 < 50)
		{
			BuyDimondDialog.SetActive(true);
			return;
		}
		Datapool.me.Coin2 -= 50;
		Datapool.me.ClearDailyStoneState();
		ResetDailyStone();
	}
	//配件用钻石刷新
	public void ResetDailySellWithDimond()
	{
		// Same 50 Coin2 cost. InitDailySell resets the badges to unbought, then InitDailySellState
		// reapplies the freshly cleared states and writes the new names.
		if (Datapool.me.Coin2 < 50)
		{
			BuyDimondDialog.SetActive(true);
			return;
		}
		Datapool.me.Coin2 -= 50;
		Datapool.me.ClearDailySellPartState();
		InitDailySell();
		InitDailySellState();
	}


	/// <summary>
	/// 点击查看宝石详情
	/// </summary>
	/// <param name="stoneNum">宝石序列号</param>
	public void CheckStoneDetail(int stoneNum)
	{
		// Builds a temporary PackageItemData from the static stone row for the popup, taking the
		// first attribute from AttributeNumberDown1.
		EasyExcelGenerated.Stone itemData = StaticDataHelper.me.GetStoreData(PlayerDataInfo.me.GetDailyStoneId(stoneNum));
		PackageItemData item = new PackageItemData();
		item.store = itemData;
		item.AttrType1 = itemData.AttributeType;
		item.Attr1 = itemData.AttributeNumberDown1;
		Startup.me.DropStoneDetail.Init(item);
		// Parenting to the slot anchor and zeroing anchoredPosition puts the popup on that slot;
		// assigning transform.parent afterwards keeps that world position while moving it into
		// DialogNode.
		Startup.me.DropStoneDetail.transform.SetParent(StoneDetailPagePos[stoneNum]);
		Startup.me.DropStoneDetail.GetComponent<RectTransform>().anchoredPosition = new Vector2(0.0f,0.0f);
		Startup.me.DropStoneDetail.transform.parent = Startup.me.DialogNode;
	}

	//点击查看配件详情
	public void CheckPartDetail(int PartType)
	{
		// PartType 1 to 3 show the tier items and 4 to 6 the daily slots; PartPagePos is indexed
		// by PartType − 1, so it needs six entries.
		PackageItemData itemData = new PackageItemData();
		switch (PartType)
		{
			case 1:
				Startup.me.DropCommonDetail.Init(itemData, E_DropItemType.juniorpart);
				break;
			case 2:
				Startup.me.DropCommonDetail.Init(itemData, E_DropItemType.middlepart);
				break;
			case 3:
				Startup.me.DropCommonDetail.Init(itemData, E_DropItemType.seniorpart);
				break;
			case 4:
				SetDailySellDetail(Datapool.me.DailySell1ID);
				break;
			case 5:
				SetDailySellDetail(Datapool.me.DailySell2ID);
				break;
			case 6:
				SetDailySellDetail(Datapool.me.DailySell3ID);
				break;
		}
		ShowPartDetailPage(PartPagePos[PartType - 1]);
	}

	public void SetDailySellDetail(int PartId)
	{
		PackageItemData itemData = new PackageItemData();
		EasyExcelGenerated.Part part = StaticDataHelper.me.GetPartData(PartId);
		itemData.part = part;
		Startup.me.DropCommonDetail.Init(itemData, E_DropItemType.part);
	}

	public void ShowPartDetailPage(Transform pos)
	{
		Startup.me.DropCommonDetail.transform.SetParent(pos);
		Startup.me.DropCommonDetail.GetComponent<RectTransform>().anchoredPosition = new Vector2(0.0f,0.0f);
		Startup.me.DropCommonDetail.transform.parent = Startup.me.DialogNode;
	}

	public void HideStoneDetailPage()
	{
		Startup.me.DropStoneDetail.gameObject.SetActive(false);
	}
	public void HidePartDetailPage()
	{
		Startup.me.DropCommonDetail.gameObject.SetActive(false);
	}
	/// <summary>
	/// Stores only the slot and its id; the purchase waits for Btn_BuyStone. If Coin2 is below
	/// StonePrice it opens BuyDimondDialog and leaves StoneId as it was.
	/// </summary>
	public void Btn_ShowBuyStoneDialog(int stoneNum)
	{
		if (Datapool.me.Coin2 < StonePrice)
		{
			BuyDimondDialog.SetActive(true);
			return;
		}
		BuyStoneDialog.SetActive(true);
		StoneId = PlayerDataInfo.me.GetDailyStoneId(stoneNum);
		StoneNum = stoneNum;
	}

	/// <summary>
	/// Adds the stone, charges StonePrice and marks the slot finished, saving state 1 so
	/// InitDailyStoneUI keeps it finished. The Coin2 balance is checked only in
	/// Btn_ShowBuyStoneDialog.
	/// </summary>
	public void Btn_BuyStone()
	{
		if (StoneId != 0)
		{
			int Index = 0;
			Index = Datapool.me.AddPackageItem(E_PackageType.stone, StoneId, 1);
			PackageItemData itemData = Datapool.me.GetPackageItemData(E_PackageType.stone, Index);
			Datapool.me.Coin2 -= StonePrice;
			SetSuccessPageInfo(itemData.store.IconPath, GUtil.GetLanguageString(388) + StonePrice + GUtil.GetLanguageString(384));
			Message = GUtil.GetLanguageString(387) + Contant.GetStoneMatchGunType(itemData.store.GunType) + GUtil.GetLanguageString(306);
			Invoke("LateShowMsg", 0.3f);
			TDGAMission.OnCompleted(string.Format("Puchase Item stone ID {0}", StoneId.ToString()));
			BuyStoneDialog.SetActive(false);
			BuySuccessPage.SetActive(true);
			Startup.me.GoodsDetail.InitStone(itemData);
			// Slot children are found by name, so each DailyStoneList entry needs children called
			// Btn_BuyStone and finish_text, plus StoneImg for InitDailyStoneUI.
			DailyStoneList[StoneNum].Find("Btn_BuyStone").gameObject.SetActive(false);
			DailyStoneList[StoneNum].Find("finish_text").gameObject.SetActive(true);
			DailyStoneList[StoneNum].Find("Btn_BuyStone").GetComponent<Button>().interactable = false;
			PlayerDataInfo.me.SetDailyStoneState(StoneNum, 1);
			Pref3.Flush ();
			Invoke("AfterBuyEffet", 1f);
		}
	}

	/// <summary>
	/// Fills the part dialog and records partType and partPrice for Btn_BuyPart; unlike the other
	/// show methods, it does no balance check. GoodsDetail is preset with the amount each option
	/// grants: 10, 3 or 1 tier parts, 2 for slots 4 and 5, 1 for slot 6.
	/// </summary>
	public void Btn_ShowBuyPartDialog(int PartType)
	{
		BuyPartDialog.SetActive(true);
		
		int _Price = 0;
		switch (PartType)
		{
			case 1:
				BuyPartDialogTitle.text = GUtil.GetLanguageString(775);
				PartTypeText.text = "";
				// Quotes use the count before this purchase. Btn_BuyPart raises it, so at a tier-2
				// count of 2 the quote is 200 and the next one is 3 × 3 × 50 = 450.
				_Price = Datapool.me.Part1BuyCount * Datapool.me.Part1BuyCount * 10;
				PartNameDesc.text = "<color=#63FE01FF>" + GUtil.GetLanguageString(271) + "</color>";
				SetBuyPartPage("part/juniorpart", "<color=#63FE01FF>" + GUtil.GetLanguageString(326) + "</color>");
				partPrice = _Price;
				partType = PartType;
				Startup.me.GoodsDetail.InitPart(1, 10);
				break;
			case 2:
				BuyPartDialogTitle.text = GUtil.GetLanguageString(775);
				PartTypeText.text = "";
				_Price = Datapool.me.Part2BuyCount * Datapool.me.Part2BuyCount * 50;
				PartNameDesc.text = "<color=#0BFBF6FF>" + GUtil.GetLanguageString(285) + "</color>";
				SetBuyPartPage("part/middlepart", "<color=#0BFBF6FF>" + GUtil.GetLanguageString(327) + "</color>");
				partPrice = _Price;
				partType = PartType;
				Startup.me.GoodsDetail.InitPart(2, 3);
				break;
			case 3:
				BuyPartDialogTitle.text = GUtil.GetLanguageString(775);
				PartTypeText.text = "";
				_Price = Datapool.me.Part3BuyCount * Datapool.me.Part3BuyCount * 200;
				PartNameDesc.text = "<color=#F340F8FF>" + GUtil.GetLanguageString(329) + "</color>";
				partPrice = _Price;
				SetBuyPartPage("part/seniorpart", "<color=#F340F8FF>" + GUtil.GetLanguageString(328) + "</color>");
				partType = PartType;
				Startup.me.GoodsDetail.InitPart(3, 1);
				break;
			// Daily slots have fixed prices: 850 for slots 4 and 5, 2000 for slot 6.
			case 4:
				BuyPartDialogTitle.text = GUtil.GetLanguageString(776);
				ShowPartType(Datapool.me.DailySell1ID);
				SetBuyDailyPartDialog(Datapool.me.DailySell1ID,850, "<color=#C9FE5CFF>");
				Startup.me.GoodsDetail.InitPart(Datapool.me.DailySell1ID, 2);
				partType = PartType;
				break;
			case 5:
				BuyPartDialogTitle.text = GUtil.GetLanguageString(776);
				ShowPartType(Datapool.me.DailySell2ID);
				SetBuyDailyPartDialog(Datapool.me.DailySell2ID,850, "<color=#C9FE5CFF>");
				Startup.me.GoodsDetail.InitPart(Datapool.me.DailySell2ID, 2);
				partType = PartType;
				break;
			case 6:
				BuyPartDialogTitle.text = GUtil.GetLanguageString(776);
				ShowPartType(Datapool.me.DailySell3ID);
				SetBuyDailyPartDialog(Datapool.me.DailySell3ID,2000, "<color=#FD3368FF>");
				Startup.me.GoodsDetail.InitPart(Datapool.me.DailySell3ID, 1);
				partType = PartType;
				break;
			default:
				break;
		}
	}

	/// <summary>
	/// Shows red text when the part's gunid is 0 and green otherwise; InitDailySell splits public
	/// parts from gun parts with the same test.
	/// </summary>
	public void ShowPartType(int partId)
	{
		if (StaticDataHelper.me.GetPartData(partId).gunid == 0)
		{
			PartTypeText.text = "<color=red>" + GUtil.GetLanguageString(723) + "</color>";
			return;
		}
		PartTypeText.text = "<color=green>" + GUtil.GetLanguageString(724) + "</color>";
	}
	
	public void SetBuyDailyPartDialog(int partID, int price, string colorCode)
	{
		EasyExcelGenerated.Part _Part = StaticDataHelper.me.GetPartData(partID);
		
		partPrice = price;
		PartNameDesc.text = GUtil.GetLanguageString(_Part.Name);
		SetBuyPartPage(_Part.IconPath, colorCode + GUtil.GetLanguageString(_Part.Desc) + "</color>");
	}
	
	public void SetBuyPartPage(string path, string desc)
	{
		PartImg.sprite = Resources.Load<Sprite>(path);
		PartImg.SetNativeSize();
		PartDesc.text = desc;
	}

	/// <summary>
	/// Charges Coin, not Coin2, by partPrice. For tiers 1 to 3 it also raises the buy count and
	/// writes the next count-squared price to the shelf label.
	/// </summary>
	public void Btn_BuyPart()
	{
		if (Datapool.me.Coin < partPrice)
		{
			Startup.me.ShowMessage(GUtil.GetLanguageString(389));
			return;
		}
		Datapool.me.Coin -= partPrice;

		EasyExcelGenerated.Part _Part;
		switch (partType)
		{
			case 1:
				Datapool.me.UpdatePart1 += 10;
				Datapool.me.Part1BuyCount += 1;
				SetSuccessPageInfo("part/juniorpart", GUtil.GetLanguageString(388) + partPrice + GUtil.GetLanguageString(383));
				Message = GUtil.GetLanguageString(390);
				Invoke("LateShowMsg", 0.3f);
				Part1Price.text = "" + (Datapool.me.Part1BuyCount * Datapool.me.Part1BuyCount * 10);
				TDGAMission.OnCompleted("Puchase Item juniorpart");
				break;
			case 2:
				Datapool.me.UpdatePart2 += 3;
				Datapool.me.Part2BuyCount += 1;
				SetSuccessPageInfo("part/middlepart", GUtil.GetLanguageString(388) + partPrice + GUtil.GetLanguageString(383));
				Message = GUtil.GetLanguageString(391);
				Invoke("LateShowMsg", 0.3f);
				Part2Price.text = "" + (Datapool.me.Part2BuyCount * Datapool.me.Part2BuyCount * 50);
				TDGAMission.OnCompleted("Puchase Item middlepart");
				break;
			case 3:
				Datapool.me.UpdatePart3 += 1;
				Datapool.me.Part3BuyCount += 1;
				SetSuccessPageInfo("part/seniorpart", GUtil.GetLanguageString(388) + partPrice + GUtil.GetLanguageString(383));
				Message = GUtil.GetLanguageString(392);
				Invoke("LateShowMsg", 0.3f);
				Part3Price.text = "" + (Datapool.me.Part3BuyCount * Datapool.me.Part3BuyCount * 200);
				TDGAMission.OnCompleted("Puchase Item seniorpart");
				break;
			case 4:
				Datapool.me.AddPackageItem(E_PackageType.part, Datapool.me.DailySell1ID, 2);
				_Part = StaticDataHelper.me.GetPartData(Datapool.me.DailySell1ID);
				SetSuccessPageInfo(_Part.IconPath, GUtil.GetLanguageString(388) + partPrice + GUtil.GetLanguageString(383));
				Message = GUtil.GetLanguageString(382) + 2 + GUtil.GetLanguageString(381) + GUtil.GetLanguageString(_Part.Name);
				Invoke("LateShowMsg", 0.3f);
				Datapool.me.DailySell1State = 1;
				DailySellPart1Finish.SetActive(true);
				DailySellPart1PriceBg.SetActive(false);
				TDGAMission.OnCompleted(string.Format("Puchase Item {0}", GUtil.GetLanguageString(_Part.Name)));
				break;
			case 5:
				Datapool.me.AddPackageItem(E_PackageType.part, Datapool.me.DailySell2ID, 2);
				_Part = StaticDataHelper.me.GetPartData(Datapool.me.DailySell2ID);
				SetSuccessPageInfo(_Part.IconPath, GUtil.GetLanguageString(388) + partPrice + GUtil.GetLanguageString(383));
				Message = GUtil.GetLanguageString(382) + 2 + GUtil.GetLanguageString(381) + GUtil.GetLanguageString(_Part.Name);
				Invoke("LateShowMsg", 0.3f);
				Datapool.me.DailySell2State = 1;
				DailySellPart2Finish.SetActive(true);
				DailySellPart2PriceBg.SetActive(false);
				TDGAMission.OnCompleted(string.Format("Puchase Item {0}", GUtil.GetLanguageString(_Part.Name)));
				break;
			case 6:
				Datapool.me.AddPackageItem(E_PackageType.part, Datapool.me.DailySell3ID, 1);
				_Part = StaticDataHelper.me.GetPartData(Datapool.me.DailySell3ID);
				// The message uses the literal 2000, which is the same value SetBuyDailyPartDialog
				// stores as partPrice for slot 6.
				SetSuccessPageInfo(_Part.IconPath, GUtil.GetLanguageString(388) + "2000" + GUtil.GetLanguageString(383));
				Message = GUtil.GetLanguageString(382) + 1 + GUtil.GetLanguageString(381) + GUtil.GetLanguageString(_Part.Name);
				Invoke("LateShowMsg", 0.3f);
				Datapool.me.DailySell3State = 1;
				DailySellPart3Finish.SetActive(true);
				DailySellPart3PriceBg.SetActive(false);
				TDGAMission.OnCompleted(string.Format("Puchase Item {0}", GUtil.GetLanguageString(_Part.Name)));
				break;
		}

		// A single flush after the switch saves the charge and the grant together.
		Pref3.Flush ();
		
		BuyPartDialog.SetActive(false);
		BuySuccessPage.SetActive(true);
		Invoke("AfterBuyEffet", 1f);
	}

	/// <summary>
	/// First animation stage: sets GoodsImg's sprite, shows the toast and turns on the light that
	/// AfterBuyEffet later turns off.
	/// </summary>
	public void SetSuccessPageInfo(string path, string message)
	{
		GoodsImg.sprite = Resources.Load<Sprite>(path);
		GoodsImg.SetNativeSize();
		Startup.me.ShowMessage(message);
		Light.SetActive(true);

	}

	#endregion

	#region /*****大礼包*******/

	/// <summary>
	/// Both packs cost 1580 Coin2, checked on opening and charged on confirm through PlayerDataInfo
	/// rather than Datapool.
	/// </summary>
	public void Btn_OpenSetMealAPage()
	{
		if (PlayerDataInfo.me.Coin2 < 1580)
		{
			BuyDimondDialog.SetActive(true);
			return;
		}
		SetMealA.SetActive(true);
	}
	
	/// <summary>
	/// Grants 10 each of parts 2000001 to 2000006, then ShowGetMessage shows six toasts spaced 0.3
	/// s apart.
	/// </summary>
	public void Btn_ComfirmBuySetMealPage()
	{
		PlayerDataInfo.me.Coin2 -= 1580;
		Datapool.me.AddPackageItem(E_PackageType.part, 2000001, 10);
		Datapool.me.AddPackageItem(E_PackageType.part, 2000002, 10);
		Datapool.me.AddPackageItem(E_PackageType.part, 2000003, 10);
		Datapool.me.AddPackageItem(E_PackageType.part, 2000004, 10);
		Datapool.me.AddPackageItem(E_PackageType.part, 2000005, 10);
		Datapool.me.AddPackageItem(E_PackageType.part, 2000006, 10);
		StartCoroutine(ShowGetMessage());
		SetMealA.SetActive(false);
		TDGAMission.OnCompleted("Puchase Item Materials Pack");
		Pref3.Flush ();
	}

	public void Btn_OpenSetMealBPage()
	{
		if (PlayerDataInfo.me.Coin2 < 1580)
		{
			BuyDimondDialog.SetActive(true);
			return;
		}
		SetMealB.SetActive(true);
	}

	/// <summary>
	/// Grants quality-4 clothing, glasses and safecover at the passed-level count, plus coins; type
	/// fields 1, 2 and 3 follow the same mapping as GetEquipmentId's callers.
	/// </summary>
	public void Btn_ComfirmBuySetMealBPage()
	{
		PlayerDataInfo.me.Coin2 -= 1580;
		
		int level = GetMaxGunLevel();
		int head = 30000000;
		int quality = 4;
		// At level 12 the clothing id is 30000000 + 400000 + 1000 + 12 = 30401012.
		int clothingId = head + quality * 100000 + 1000 + level;
		int glassesId = head + quality * 100000 + 2000 + level;
		int safecoverId = head + quality * 100000 + 3000 + level;
		int clothingIndex = Datapool.me.AddPackageItem(E_PackageType.clothing, clothingId, 1);
		int glassesIndex = Datapool.me.AddPackageItem(E_PackageType.glasses, glassesId, 1);
		int safecoverIndex = Datapool.me.AddPackageItem(E_PackageType.safecover, safecoverId, 1);


		TDGAMission.OnCompleted("Puchase Item Euquipments Pack");
		// The coin payout grows with the square of the current level, with a floor of
		// 30000. At level 100 it is 100*100*30 = 300000.
		int _DiamondsNum = level * level * 30;
		if (_DiamondsNum < 30000)
		{
			_DiamondsNum = 30000;
		}
		// The payout is added to Coin, the same currency Btn_BuyPart spends.
		Datapool.me.Coin += _DiamondsNum;
		Pref3.Flush ();
		
		Startup.me.ShowMessage(GUtil.GetLanguageString(382) + _DiamondsNum + GUtil.GetLanguageString(383));
		// Passes the three indexes returned by AddPackageItem, glasses first, then clothing, then
		// safecover.
		AfterBuySetmealB.ShowEquipment1(glassesIndex, clothingIndex, safecoverIndex);
		AfterBuySetmealB.gameObject.SetActive(true);
		SetMealB.SetActive(false);
	}
	
	/// <summary>
	/// Shows six toasts 0.3 s apart, reusing one WaitForSeconds object for every wait.
	/// </summary>
	private IEnumerator ShowGetMessage()
	{
		WaitForSeconds delay = new WaitForSeconds(0.3f);
		Startup.me.ShowMessage(GUtil.GetLanguageString(393));
		yield return delay;
		Startup.me.ShowMessage(GUtil.GetLanguageString(394));
		yield return delay;
		Startup.me.ShowMessage(GUtil.GetLanguageString(395));
		yield return delay;
		Startup.me.ShowMessage(GUtil.GetLanguageString(396));
		yield return delay;
		Startup.me.ShowMessage(GUtil.GetLanguageString(397));
		yield return delay;
		Startup.me.ShowMessage(GUtil.GetLanguageString(398));
		yield return delay;
	}

	#endregion
	
	#region /***刷新 每日配件  宝石 ***/
	//每日配件
	public void InitDailySell()
	{
		// Splits all part rows into public (gunid 0) and gun-specific ids, draws two public slots
		// and one gun slot, then updates icons and badges. Slots 1 and 2 are drawn independently
		// and can hold the same part, and each list needs at least one entry. Names and sold
		// states are not touched here; InitDailySellState writes the names.
		EasyExcelGenerated.Part part;
		List<EasyExcelGenerated.Part> _PartList = StaticDataHelper.me.GetPartDataList();
		List<int> _PublicParts = new List<int>();
		List<int> _GunParts = new List<int>();
		for (int i = 0; i < _PartList.Count; i++)
		{
			if (_PartList[i].gunid == 0)
			{
				_PublicParts.Add(_PartList[i].ID);
			}else
			{
				_GunParts.Add(_PartList[i].ID);
			}
		}
		Datapool.me.DailySell1ID = _PublicParts[GUtil.Range(0, _PublicParts.Count)];
		Datapool.me.DailySell2ID = _PublicParts[GUtil.Range(0, _PublicParts.Count)];
		Datapool.me.DailySell3ID = _GunParts[GUtil.Range(0, _GunParts.Count)];

		part = StaticDataHelper.me.GetPartData(Datapool.me.DailySell1ID);
		DailySellPart1.sprite = Resources.Load<Sprite>(part.IconPath);
		DailySellPart1.SetNativeSize();
		part = StaticDataHelper.me.GetPartData(Datapool.me.DailySell2ID);
		DailySellPart2.sprite = Resources.Load<Sprite>(part.IconPath);
		DailySellPart2.SetNativeSize();
		part = StaticDataHelper.me.GetPartData(Datapool.me.DailySell3ID);
		DailySellPart3.sprite = Resources.Load<Sprite>(part.IconPath);
		DailySellPart3.SetNativeSize();

		DailySellPart1PriceBg.SetActive(true);
		DailySellPart2PriceBg.SetActive(true);
		DailySellPart3PriceBg.SetActive(true);
		DailySellPart1Finish.SetActive(false);
		DailySellPart2Finish.SetActive(false);
		DailySellPart3Finish.SetActive(false);
		Pref3.Flush ();
	}

	//宝石
	public void ResetDailyStone()
	{
		// Draws six stone ids. Each is for an owned gun with chance StoneRefreshProbability,
		// otherwise for an unowned gun, falling back to an owned one when every gun is owned. The
		// owned list must not be empty, and only ids are written here because the caller clears
		// states.
		List<int> _UnlockedGuns = new List<int>();
		List<int> _LockedGuns = new List<int>();
		for (int i = 1; i <= Contant.gunNumber; i++)
		{
			if (Datapool.me.GetGunHave(i))
			{
				_UnlockedGuns.Add(i);
			}
			else
			{
				_LockedGuns.Add(i);
			}
		}
		
		// Six slots are written here, while InitDailyStoneUI reads as many as DailyStoneList
		// holds; with six entries the two loops line up.
		for (int i = 0; i < 6; i++)
		{
			int stoneId = 0;
			if (GUtil.RandomBool(StoneRefreshProbability))
			{
				stoneId = MakeStoneId(_UnlockedGuns[GUtil.Range(0, _UnlockedGuns.Count)]);
			}else
			{
				if (_LockedGuns.Count > 0)
				{
					stoneId = MakeStoneId(_LockedGuns[GUtil.Range(0, _LockedGuns.Count)]);
				}else
				{
					stoneId = MakeStoneId(_UnlockedGuns[GUtil.Range(0, _UnlockedGuns.Count)]);
				}
			}
			PlayerDataInfo.me.SetDailyStoneId(i, stoneId);
		}
		Pref3.Flush ();
		InitDailyStoneUI();
	}

	/// <summary>
	/// Redraws every slot from its saved id and state: state 0 shows an enabled buy button, and any
	/// other value shows finish_text and disables the button.
	/// </summary>
	public void InitDailyStoneUI()
	{
		EasyExcelGenerated.Stone stoneData;
		for (int i = 0; i < DailyStoneList.Length; i++)
		{
			stoneData = StaticDataHelper.me.GetStoreData(PlayerDataInfo.me.GetDailyStoneId(i));
			DailyStoneList[i].Find("StoneImg").GetComponent<Image>().sprite = Resources.Load<Sprite>(stoneData.CellIncoPath);
			DailyStoneList[i].Find("StoneImg").GetComponent<Image>().SetNativeSize();
			if (PlayerDataInfo.me.GetDailyStoneState(i) == 0)
			{
				DailyStoneList[i].Find("Btn_BuyStone").gameObject.SetActive(true);
				DailyStoneList[i].Find("finish_text").gameObject.SetActive(false);
				DailyStoneList[i].Find("Btn_BuyStone").GetComponent<Button>().interactable = true;
			}else
			{
				DailyStoneList[i].Find("Btn_BuyStone").gameObject.SetActive(false);
				DailyStoneList[i].Find("finish_text").gameObject.SetActive(true);
				DailyStoneList[i].Find("Btn_BuyStone").GetComponent<Button>().interactable = false;
			}
		}
	}

	//生成宝石
	private int MakeStoneId(int gunId)
	{
		// Builds the id from fields: stoneType 1 or 2, gun id, a draw from Range(4, 12), a fixed
		// 100, and a property drawn from the Contant range for that type. Type 2, gun 3, draw 7
		// and property 5 give 1000000000 + 200000000 + 3000000 + 70000 + 100 + 5 = 1203070105. The
		// result is also stored in StoneId.
		int head = 1000000000;
		int stoneType = GUtil.Range(1, 3);
		int PropType = 0;

		if (stoneType == 1)
		{
			PropType = GUtil.Range(Contant.StoneType1min, Contant.StoneType1max + 1);
		}
		else if (stoneType == 2)
		{
			PropType = GUtil.Range(Contant.StoneType2min, Contant.StoneType2max + 1);
		}
		
		int stoneId = head + stoneType * 100000000 + gunId * 1000000 + GUtil.Range(4, 12) * 10000 + 100 + PropType;
		StoneId = stoneId;
		return stoneId;
	}
	#endregion
	/// <summary>
	/// Invoked by name 0.3 s after a purchase so its toast follows the one from SetSuccessPageInfo;
	/// it shows whatever Message holds when it fires.
	/// </summary>
	private void LateShowMsg()
	{
		Startup.me.ShowMessage(Message);
	}

	/// <summary>
	/// Latest success-animation tween, replaced first by AfterBuyEffet and then by HideLight.
	/// </summary>
	public Tween tweener;
}
