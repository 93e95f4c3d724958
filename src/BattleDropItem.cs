/*
 * Drives one cell in the battle drop list. One of four Init methods sets the cell's type, data,
 * icon and its star bar or count. Pressing the cell opens a shared detail page on Startup.me: the
 * stone page for stones and the common page for every other type. Releasing the cell hides both
 * pages. An Init call must come before a press, because OnPointerDown reads the info and itemType
 * that Init leaves behind.
 */
using UnityEngine.UI;
using UnityEngine;

public class BattleDropItem: MonoBehaviour
{
	public PackageItemData info;
	public E_DropItemType itemType;
	public Image ItemImg;
	public Image Star;
	public GameObject Star5;
	public Transform PartCountText;
	public Transform DetailPagePos;
	public bool isCellNotEmpty = false;

	private string UpLevelPartDesc = "";

	void Start()
	{
	}

	/// <summary>
	/// 显示详细信息 ------
	/// </summary>
	public void OnPointerDown()
	{
		// Level parts pass even when info is null, because InitLevelPart never assigns info and
		// the common page builds their view from the type alone. A cell with no info and no
		// level-part type does nothing on press.
		if(info != null || itemType == E_DropItemType.juniorpart || itemType == E_DropItemType.middlepart || itemType == E_DropItemType.seniorpart)
		{
			if(itemType == E_DropItemType.stone)
			{
				Startup.me.DropStoneDetail.Init(info);
				// The page is parented to DetailPagePos and zeroed there so it lands on that
				// anchor. It is then moved under DialogNode. Assigning transform.parent keeps the
				// world position, so the page stays on the anchor while drawing in the dialog
				// layer.
				Startup.me.DropStoneDetail.transform.SetParent(DetailPagePos);
				Startup.me.DropStoneDetail.transform.GetComponent<RectTransform>().anchoredPosition = new Vector3(0, 0, 0);
				Startup.me.DropStoneDetail.transform.parent = Startup.me.DialogNode;
				
				if (GUtil.IsIpad())
				{
					// OnPointerUp restores scale 1, so press and release must stay paired.
					Startup.me.DropStoneDetail.transform.localScale = new Vector3(0.87f, 0.87f, 0.87f);
				}
			}
			else
			{
				Startup.me.DropCommonDetail.Init(info, itemType);
				Startup.me.DropCommonDetail.transform.SetParent(DetailPagePos);
				Startup.me.DropCommonDetail.transform.GetComponent<RectTransform>().anchoredPosition = new Vector3(0, 0, 0);
				Startup.me.DropCommonDetail.transform.parent = Startup.me.DialogNode;

				if (GUtil.IsIpad())
				{
					Startup.me.DropCommonDetail.transform.localScale = new Vector3(0.87f, 0.87f, 0.87f);
				}
			}
		}
	}

	/// <summary>
	/// 隐藏详细信息
	/// </summary>
	public void OnPointerUp()
	{
		// Both pages are hidden, whichever one the press opened.
		Startup.me.DropCommonDetail.gameObject.SetActive(false);
		Startup.me.DropStoneDetail.gameObject.SetActive(false);

		if (GUtil.IsIpad())
		{
			Startup.me.DropCommonDetail.transform.localScale = new Vector3(1, 1, 1);
			Startup.me.DropStoneDetail.transform.localScale = new Vector3(1, 1, 1);
		}
	}

	/// <summary> 设置装备掉落 </summary>
	public void InitEquiment(E_DropItemType eType, PackageItemData PackageItemData)
	{
		isCellNotEmpty = true;
		itemType = eType;
		info = PackageItemData;
		ItemImg.sprite = Resources.Load<Sprite>(info.equipment.IconPath);
		ItemImg.SetNativeSize();
		ItemImg.gameObject.SetActive(true);
		Star5.SetActive(false);
		Star.gameObject.SetActive(true);

		// Star5 is reset and Star shown above, so quality 5 can swap them. Qualities 1 to 4 fill a
		// quarter each; for example, quality 3 gives 0.75. Any other quality keeps the previous
		// fillAmount.
		switch (info.equipment.Quality)
		{
			case 1: Star.fillAmount = 0.25f; break;
			case 2: Star.fillAmount = 0.5f; break;
			case 3: Star.fillAmount = 0.75f; break;
			case 4: Star.fillAmount = 1; break;
			case 5: Star.gameObject.SetActive(false); Star5.SetActive(true); break;
			default: break;
		}
	}

	/// <summary> 设置配件掉落 </summary>
	public void InitStone(E_DropItemType eType, PackageItemData PackageItemData)
	{
		isCellNotEmpty = true;
		itemType = eType;
		info = PackageItemData;
		Star5.SetActive(false);
		Star.gameObject.SetActive(true);
		// The star bar follows the same quarter-per-star rule as equipment.
		ItemImg.sprite = Resources.Load<Sprite>(info.store.CellIncoPath);
		ItemImg.SetNativeSize();
       
		switch(info.store.Star)
        {
			case 1:Star.fillAmount = 0.25f;break;
			case 2: Star.fillAmount = 0.5f; break;
			case 3: Star.fillAmount = 0.75f; break;
			case 4: Star.fillAmount = 1; break;
			case 5: Star.gameObject.SetActive(false); Star5.SetActive(true); break;
		}
		ItemImg.gameObject.SetActive(true);
	}

	/// <summary> 设置升星掉落 </summary>
	public void InitStarPart(E_DropItemType eType, PackageItemData PackageItemData, int PartCount)
	{
		isCellNotEmpty = true;
		itemType = eType;
		info = PackageItemData;
		PartCountText.gameObject.SetActive(true);
		ItemImg.sprite = Resources.Load<Sprite>(info.part.IconPath);
		ItemImg.SetNativeSize();
		// PartCountText is activated above because GetComponentInChildren<Text>() without the
		// includeInactive flag skips inactive objects.
		PartCountText.GetComponentInChildren<Text>().text = PartCount.ToString();
		ItemImg.gameObject.SetActive(true);
	}

	/// <summary> 设置升等级配件掉落 </summary>
	public void InitLevelPart(E_DropItemType eType, int  PartCount)
	{
		isCellNotEmpty = true;
		itemType = eType;

		// Only the three level-part types set a sprite and description. Any other type keeps the
		// previous sprite.
		switch (eType)
		{
			case E_DropItemType.juniorpart:
				ItemImg.sprite = Resources.Load<Sprite>(Contant.JuniorPartIconPath);
				UpLevelPartDesc = GUtil.GetLanguageString(326);
				break;
			case E_DropItemType.middlepart:
				ItemImg.sprite = Resources.Load<Sprite>(Contant.MiddlePartIconPath);
				UpLevelPartDesc = GUtil.GetLanguageString(327);
				break;
			case E_DropItemType.seniorpart:
				ItemImg.sprite = Resources.Load<Sprite>(Contant.SeniorPartIconPath);
				UpLevelPartDesc = GUtil.GetLanguageString(328);
				break;
		}
		// The true flag finds the Text even though PartCountText is only activated on the next
		// line.
		PartCountText.GetComponentInChildren<Text>(true).text = PartCount.ToString();
		PartCountText.gameObject.SetActive(true);
		ItemImg.SetNativeSize();
		ItemImg.gameObject.SetActive(true);
	}
}
