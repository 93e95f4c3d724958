/*
 * Fills and shows the shared detail page for every non-stone drop. Init first blanks the attribute
 * block, level badge and part-type line. It then fills the image, name and description for the
 * given E_DropItemType, while equipment shows its level and attribute list instead of a
 * description. The attribute list is built by clearing every AttrList slot and then writing each
 * attribute into the first slot whose text is empty. The page activates itself, and BattleDropItem
 * hides it again.
 */
using UnityEngine;
using UnityEngine.UI;

public class DropCommonDetail : MonoBehaviour
{
	public PackageItemData info;
	public E_DropItemType eType;
	public Image ItemImg;
	public Text ItemDesc;
	public Text Name;
	public Text Level;
	public Text PartType;
	public GameObject LevelBg;
	public GameObject AttrNode;
	public Text[] AttrList;

	void Start()
	{
	}
	/// <summary>
	/// 初始化
	/// </summary>
	public void Init(PackageItemData pInfo, E_DropItemType type)
	{
		info = pInfo;
		eType = type;
		// These resets are needed because the page is shared. Without them, a part view would keep
		// the level badge or attributes of the last equipment shown.
		AttrNode.SetActive(false);
		ItemDesc.gameObject.SetActive(true);
		LevelBg.SetActive(false);
		PartType.text = "";

		switch (eType)
		{
			case E_DropItemType.equiment:
				ItemImg.sprite = Resources.Load<Sprite>(info.equipment.IconPath);
				// ClearAttr must run before SetEquipmentAttr. Otherwise old text would fill the
				// slots and GetEmptyIndex could return -1.
				ClearAttr();
				SetEquipmentAttr();
				Name.text = GUtil.GetLanguageString(info.equipment.Name);
				Level.text = info.equipment.Level.ToString();
				LevelBg.SetActive(true);
				AttrNode.SetActive(true);
				ItemDesc.gameObject.SetActive(false);
				break;
			case E_DropItemType.part:
				ItemImg.sprite = Resources.Load<Sprite>(info.part.IconPath);
				ItemDesc.text = GUtil.GetLanguageString(info.part.Desc);
				Name.text = GUtil.GetLanguageString(info.part.Name);
				// A gunid of 0 gets the red line and any other value gets the green one.
				if (info.part.gunid == 0)
				{
					PartType.text = "<color=red>" + GUtil.GetLanguageString(723) + "</color>";
				}
				else
				{
					PartType.text = "<color=green>" + GUtil.GetLanguageString(724) + "</color>";
				}
				break;
			case E_DropItemType.juniorpart:
				ItemImg.sprite = Resources.Load<Sprite>(Contant.JuniorPartIconPath);
				ItemDesc.text = GUtil.GetLanguageString(326);
				Name.text = GUtil.GetLanguageString(271);
				break;
			case E_DropItemType.middlepart:
				ItemImg.sprite = Resources.Load<Sprite>(Contant.MiddlePartIconPath);
				ItemDesc.text = GUtil.GetLanguageString(327);
				Name.text = GUtil.GetLanguageString(285);
				break;
			case E_DropItemType.seniorpart:
				ItemImg.sprite = Resources.Load<Sprite>(Contant.SeniorPartIconPath);
				ItemDesc.text = GUtil.GetLanguageString(328);
				Name.text = GUtil.GetLanguageString(329);
				break;
		}

		this.gameObject.SetActive(true);
		ItemImg.SetNativeSize();
	}

	/// <summary> 设置装备属性显示 </summary>
	private void SetEquipmentAttr()
    {
		// Slots fill in order: up to three base attributes coloured by quality, then up to two
		// expand attributes in one fixed colour. For example, BaseCount 2 and ExpandCount 1 write
		// slots 0 and 1 in the quality colour and slot 2 in the fixed colour. AttrList needs at
		// least BaseCount plus ExpandCount entries, each with a child named lingxing.
		if(info.equipment.BaseCount >= 1)
        {
			int emptyIndex = GetEmptyIndex();
			AttrList[emptyIndex].text = SetTextColor(info.equipment.Quality, Contant.GetAttributeType((E_AttributeType)info.AttrType1) + "  " + Contant.IsAttributePercentType((E_AttributeType)info.AttrType1, info.Attr1));
			AttrList[emptyIndex].transform.Find("lingxing").gameObject.SetActive(true);
        }		
		if (info.equipment.BaseCount >= 2)
		{
			int emptyIndex = GetEmptyIndex();
			AttrList[emptyIndex].text = SetTextColor(info.equipment.Quality, Contant.GetAttributeType((E_AttributeType)info.AttrType2) + "  " + Contant.IsAttributePercentType((E_AttributeType)info.AttrType2, info.Attr2));
			AttrList[emptyIndex].transform.Find("lingxing").gameObject.SetActive(true);
		}		
		if (info.equipment.BaseCount >= 3)
		{
			int emptyIndex = GetEmptyIndex();
			AttrList[emptyIndex].text = SetTextColor(info.equipment.Quality, Contant.GetAttributeType((E_AttributeType)info.AttrType3) + "  " + Contant.IsAttributePercentType((E_AttributeType)info.AttrType3, info.Attr3));
			AttrList[emptyIndex].transform.Find("lingxing").gameObject.SetActive(true);
		}		
		if (info.equipment.ExpandCount >= 1)
		{
			int emptyIndex = GetEmptyIndex();
			AttrList[emptyIndex].text = "<color=#29ECFDFF>" + Contant.GetAttributeType((E_AttributeType)info.AttrType4) + "  " + Contant.IsAttributePercentType((E_AttributeType)info.AttrType4, info.Attr4) + "</color>";
			AttrList[emptyIndex].transform.Find("lingxing").gameObject.SetActive(true);
		}		
		if (info.equipment.ExpandCount >= 2)
		{
			int emptyIndex = GetEmptyIndex();
			AttrList[emptyIndex].text = "<color=#29ECFDFF>" + Contant.GetAttributeType((E_AttributeType)info.AttrType5) + "  " + Contant.IsAttributePercentType((E_AttributeType)info.AttrType5, info.Attr5) + "</color>";
			AttrList[emptyIndex].transform.Find("lingxing").gameObject.SetActive(true);
		}
	}

	/// <summary> 清除属性 </summary>
	private void ClearAttr()
    {
		for (int i = 0; i < AttrList.Length; i++) 
		{
			// Empty text is the marker GetEmptyIndex looks for when picking the next free slot.
			AttrList[i].text = "";
			AttrList[i].transform.Find("lingxing").gameObject.SetActive(false);
		}	
    }

	/// <summary> 获取空节点索引 </summary>
	private int GetEmptyIndex()
    {
		for (int i = 0; i < AttrList.Length; i++)
		{
			if(AttrList[i].text == "")
            {
				return i;
            }
		}
		// -1 means every slot already has text. Callers use the result as an index, so they rely
		// on ClearAttr having run first.
		return -1;
    }

	/// <summary> 设置装备属性条颜色 </summary>
	private string SetTextColor(int equipmentQuilty, string content)
    {
		// Qualities 1 to 5 each wrap the content in a rich-text colour tag. Any other value
		// returns null.
		switch (equipmentQuilty)
		{
			case 1: return "<color=white>" + content + "</color>";
			case 2: return "<color=#63FE01FF>" + content + "</color>";
			case 3: return "<color=#306AF3FF>" + content + "</color>";
			case 4: return "<color=#E06FF9FF>" + content + "</color>";
			case 5: return "<color=#F0A73CFF>" + content + "</color>";
			default: return null;
		}
    }
}
