/*
 * Runs the level detail panel. Init clears the panel, then fills the enemy icon slots and the drop
 * slots from the static level record. StartGame launches the level and reports it. Each fill
 * helper takes the first inactive entry of DropItemList, so the order of calls in Init fixes the
 * slot order, and ClearUpList must run first to free the slots. Btn_Close clears the panel and
 * returns to section selection.
 */
using UnityEngine;
using UnityEngine.UI;
using EasyExcelGenerated;

public class LevelDetail : MonoBehaviour
{

	public int LevelId;
	public Text LevelName;

	public Transform[] DropItemList;
	public Transform[] EnemyPosList;
	public Image PlayerImg;


	/// <summary>
	/// Init loads this record, and StartGame reloads it from LevelId rather than relying on Init.
	/// </summary>
	private level level;
	public LevevlDropCommonDetailPage CommonDetailPage;
	public LevelDropStoneDetailPage StoneDetailPage;
	public LevelDropRangdomEquiPage RangdomEquiPage;
	void Start()
	{
	}

	public void StartGame()
	{
		Startup.me.StartGame(LevelId);
		Startup.me.UI_LevelSelect.SaveIDData();
		Startup.me.UI_LevelSelect.gameObject.SetActive(false);

		level = StaticDataHelper.me.GetLevelData(LevelId);

		
		// Builds the mission id as Region-Chaptor-LevelId. For example, region 2, chaptor 3 and
		// level 15 give "2-3-15", which is stored in Datapool and passed to TDGAMission.OnBegin.
		string str = string.Format("{0}-{1}-{2}", level.Region.ToString(), level.Chaptor.ToString(), LevelId.ToString());
		Datapool.me.LevelInfo = str;
		TDGAMission.OnBegin(str);
	}

	/// <summary>
	/// 关闭当前界面
	/// </summary>
	public void Btn_Close()
	{
		// Clearing destroys the enemy icons and hides the drop slots, so the next Init starts
		// empty.
		ClearUpList();
		Startup.me.UI_LevelSelect.SectionSelect.gameObject.SetActive(true);
		this.gameObject.SetActive(false);
		Startup.me.UI_LevelSelect.SectionSelect.BtnClose.interactable = true;
		Startup.me.UI_LevelSelect.SectionSelect.ArrowIn();
	}

	/// <summary>
	/// 初始化
	/// </summary>
	public void Init(int levelId)
	{
		// This must run before any slot is filled, since the fill helpers only take inactive
		// slots.
		ClearUpList();
		LevelId = levelId;
		level = StaticDataHelper.me.GetLevelData(LevelId);
		int RegioId = Startup.me.UI_LevelSelect.RegioSelect.CurrentRegioId;
		int SectionId = Startup.me.UI_LevelSelect.SectionSelect.CurrentSectionId;

		LevelName.text = levelId.ToString() + " " + GUtil.GetLanguageString(level.Name);



		// 载入敌人图片
		if (level.Enemy1 != 0)
        {
			// Enemy fields 1 to 3 map to EnemyPosList slots 0 to 2. An id of 0 leaves the slot
			// hidden.
			SetEnemyImg(level.Enemy1, 0);
		}
		if (level.Enemy2 != 0)
		{
			SetEnemyImg(level.Enemy2, 1);
		}
		if (level.Enemy3 != 0)
		{
			SetEnemyImg(level.Enemy3, 2);
		}


		// 载入掉落类型图标
		if (level.StoneDropType != 0)
        {
			// The stone drop type picks the sprite by appending its number to DropStonePath, and
			// the switch maps it case by case to an E_ItemType. Values above 9 load a sprite but
			// fill no slot.
			Sprite sprite = Resources.Load<Sprite>(Contant.DropStonePath + level.StoneDropType.ToString());

			switch (level.StoneDropType)
			{
				case 1: SetEmptyItem(sprite, E_ItemType.core); break;
				case 2: SetEmptyItem(sprite, E_ItemType.support); break;
				case 3: SetEmptyItem(sprite, E_ItemType.common); break;
				case 4: SetEmptyItem(sprite, E_ItemType.sandanstone);break;
				case 5: SetEmptyItem(sprite, E_ItemType.fantanstone); break;
				case 6: SetEmptyItem(sprite, E_ItemType.jiguangqiangstone); break;
				case 7: SetEmptyItem(sprite, E_ItemType.gongjianstone); break;
				case 8: SetEmptyItem(sprite, E_ItemType.huixuanqiustone); break;
				case 9: SetEmptyItem(sprite, E_ItemType.huojianstone); break;
				default: break;
			}
		}

		



		// Unlike the stone drop, type 0 still fills a slot, showing a random-equipment entry with
		// the sprite for suffix 0. Types 1 to 3 give a fixed kind, and any other value fills no
		// slot.
		Sprite sprite1 = Resources.Load<Sprite>(Contant.DropEquimentPath + level.EquipmentDropType.ToString());
		if(level.EquipmentDropType == 0)
			SetEmptyItem(sprite1, E_ItemType.randomequiment);
		else
		{
			switch ((int)level.EquipmentDropType)
			{
				case 1: SetEmptyItem(sprite1, E_ItemType.clothing); break;
				case 2: SetEmptyItem(sprite1, E_ItemType.glasses); break;
				case 3: SetEmptyItem(sprite1, E_ItemType.safecover); break;
				default: break;
			}
		}

		// 特殊配件名字
		if(level.SpecialPartNumber != 0)
        {
			// Part ids are appended to DropPartPath. The special part is placed before the two
			// common parts, so it takes the earlier slot.
			Sprite sprite = Resources.Load<Sprite>(Contant.DropPartPath + level.SpecialPartNumber);
			SetPartItem(sprite, E_ItemType.specialpart, level.SpecialPartNumber);
		}


		// 普通配件名字
		if (level.CommonPart1 != 0)
		{
			Sprite sprite = Resources.Load<Sprite>(Contant.DropPartPath + level.CommonPart1);
			SetPartItem(sprite, E_ItemType.commonpart, level.CommonPart1);
		}
		if (level.CommonPart2 != 0)
		{
			Sprite sprite = Resources.Load<Sprite>(Contant.DropPartPath + level.CommonPart2);
			SetPartItem(sprite, E_ItemType.commonpart, level.CommonPart2);
		}

    }

	/// <summary> 填充战斗敌人 </summary>
	private void SetEnemyImg(int enemyId, int index)
    {
		// Assigning transform.parent keeps the world transform, so the local scale is whatever
		// that produces. It is then divided by 100, and the icon is centred on the slot's anchor.
		GameObject go = Instantiate(Resources.Load(Contant.EnemyIconPath + enemyId.ToString())) as GameObject;
		go.transform.parent = EnemyPosList[index];
		go.transform.localScale = new Vector3(go.transform.localScale.x / 100, go.transform.localScale.y / 100, go.transform.localScale.z / 100);
		go.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, 0);
		EnemyPosList[index].gameObject.SetActive(true);
	}

	/// <summary> 填充配件掉落表 </summary>
	private void SetPartItem(Sprite sprite, E_ItemType type, int PartId)
    {
		// Takes the first inactive slot. If every slot is active, the part is not shown.
		for (int i = 0; i < DropItemList.Length; i++)
		{
			if(DropItemList[i].gameObject.activeSelf == false)
            {
				DropItemList[i].GetComponent<LevelDropItemInfo>().SetPartData(type, PartId, sprite);
				DropItemList[i].Find("ItemImg").GetComponent<Image>().sprite = sprite;
				DropItemList[i].Find("ItemImg").GetComponent<Image>().SetNativeSize();
				DropItemList[i].Find("ItemImg").gameObject.SetActive(true);
				DropItemList[i].gameObject.SetActive(true);
				break;
			}
		}
	}

	/// <summary> 填充装备掉落表 </summary>
	private void SetEmptyItem(Sprite sprite, E_ItemType type)
	{
		for (int i = 0; i < DropItemList.Length; i++)
		{
			if (DropItemList[i].gameObject.activeSelf == false)
			{
				// The three gear types pass LevelId and the sprite, random equipment passes only
				// LevelId, and each stone type passes only the sprite. The slot image below is set
				// in every case.
				switch (type)
				{
					case E_ItemType.glasses: DropItemList[i].GetComponent<LevelDropItemInfo>().SetEquiData(type, LevelId,sprite); break;
					case E_ItemType.clothing: DropItemList[i].GetComponent<LevelDropItemInfo>().SetEquiData(type, LevelId,sprite); break;
					case E_ItemType.safecover: DropItemList[i].GetComponent<LevelDropItemInfo>().SetEquiData(type, LevelId,sprite); break;
					case E_ItemType.randomequiment: DropItemList[i].GetComponent<LevelDropItemInfo>().SetLevelId(type, LevelId); break;
					case E_ItemType.core: DropItemList[i].GetComponent<LevelDropItemInfo>().SetStoneData(type, sprite); break;
					case E_ItemType.common: DropItemList[i].GetComponent<LevelDropItemInfo>().SetStoneData(type, sprite); break;
					case E_ItemType.support: DropItemList[i].GetComponent<LevelDropItemInfo>().SetStoneData(type, sprite); break;
					case E_ItemType.sandanstone: DropItemList[i].GetComponent<LevelDropItemInfo>().SetStoneData(type, sprite); break;
					case E_ItemType.fantanstone: DropItemList[i].GetComponent<LevelDropItemInfo>().SetStoneData(type, sprite); break;
					case E_ItemType.jiguangqiangstone: DropItemList[i].GetComponent<LevelDropItemInfo>().SetStoneData(type, sprite); break;
					case E_ItemType.gongjianstone: DropItemList[i].GetComponent<LevelDropItemInfo>().SetStoneData(type, sprite); break;
					case E_ItemType.huixuanqiustone: DropItemList[i].GetComponent<LevelDropItemInfo>().SetStoneData(type, sprite); break;
					case E_ItemType.huojianstone: DropItemList[i].GetComponent<LevelDropItemInfo>().SetStoneData(type, sprite); break;
				}

				DropItemList[i].Find("ItemImg").GetComponent<Image>().sprite = sprite;
				DropItemList[i].Find("ItemImg").GetComponent<Image>().SetNativeSize();
				DropItemList[i].Find("ItemImg").gameObject.SetActive(true);
				DropItemList[i].gameObject.SetActive(true);
				break;
			}
		}
	}

	/// <summary> 清除上次残留掉落表 </summary>
	private void ClearUpList()
    {
		// Only child 0 is destroyed, and Destroy takes effect at the end of the frame, so each
		// enemy slot should hold at most one icon between clears.
		for (int i = 0; i < EnemyPosList.Length; i++)
		{
			if(EnemyPosList[i].childCount > 0)
            {
				Destroy(EnemyPosList[i].GetChild(0).gameObject);
			}
			EnemyPosList[i].gameObject.SetActive(false);
		}

		for (int i = 0; i < DropItemList.Length; i++)
		{
			DropItemList[i].gameObject.SetActive(false);
		}
	}
}
