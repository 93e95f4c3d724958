/*
 * Fills and shows the detail page for a stone drop, using the store entry of the given
 * PackageItemData. It sets the icon, matching gun type, name, description, stone type and first
 * attribute, all tinted by StoneType, plus the star bar. BattleDropItem opens the page on press
 * and hides it on release.
 */
using UnityEngine;
using UnityEngine.UI;

public class DropStoneDetail : MonoBehaviour
{
	public PackageItemData info;
	public Image StoneImg;
	public Text SkillType_Text;
	public Text SkillName_Text;
	public Text GunType_Text;
	public Text StoneAttributeDesc;
	public Text StoneDesc;
	public Image Star;
	public GameObject star5;

	void Start()
	{
	}
    /// <summary>
    /// 初始化详情页
    /// </summary>
    public void Init(PackageItemData pInfo)
	{
		info = pInfo;
		StoneImg.sprite = Resources.Load<Sprite>(info.store.IconPath);
		GunType_Text.text = Contant.GetStoneMatchGunType(info.store.GunType);

		// Only StoneType 1, 2 or 3 rewrites the texts. Any other value leaves the texts from the
		// previous stone.
		switch(info.store.StoneType)
        {
			case 1:
				SkillName_Text.text = "<color=#F6C437FF>"+ GUtil.GetLanguageString(info.store.Name) + "</color>";
				StoneDesc.text = "<color=#F6C437FF>" + GUtil.GetLanguageString(info.store.Desc) + "</color>";
				SkillType_Text.text = "<color=#F6C437FF>" + Contant.GetStoneType(info.store.StoneType) + "</color>";
				// Attr1 is multiplied by 100 and given a percent sign, so an Attr1 of 0.2 prints
				// as +20%.
				StoneAttributeDesc.text = "<color=#F6C437FF>" + Contant.GetAttributeType((E_AttributeType)info.AttrType1) + " +" + info.Attr1 * 100 +"%</color>"; 
				break;
			case 2:
				SkillName_Text.text = "<color=#21F6EEFF>" + GUtil.GetLanguageString(info.store.Name) + "</color>";
				StoneDesc.text = "<color=#21F6EEFF>" + GUtil.GetLanguageString(info.store.Desc) + "</color>";
				SkillType_Text.text = "<color=#21F6EEFF>" + Contant.GetStoneType(info.store.StoneType) + "</color>";
				StoneAttributeDesc.text = "<color=#21F6EEFF>" + Contant.GetAttributeType((E_AttributeType)info.AttrType1) + " +" + info.Attr1 *100 +"%</color>";
				break;
			case 3:
				SkillName_Text.text = "<color=#6CF471FF>" + GUtil.GetLanguageString(info.store.Name) + "</color>";
				StoneDesc.text = "<color=#6CF471FF>" + GUtil.GetLanguageString(info.store.Desc) + "</color>";
				SkillType_Text.text = "<color=#6CF471FF>" + Contant.GetStoneType(info.store.StoneType) + "</color>";
				StoneAttributeDesc.text = "<color=#6CF471FF>" + Contant.GetAttributeType((E_AttributeType)info.AttrType1) + " +" + info.Attr1 *100 +"%</color>";
				break;
		}

		star5.SetActive(false);
		Star.gameObject.SetActive(true);
		// This uses the same rule as the drop cell: star 2 fills 0.5, and star 5 swaps in star5.
		// Other values keep the old fill.
		switch (info.store.Star)
		{
			case 1: Star.fillAmount = 0.25f; break;
			case 2: Star.fillAmount = 0.5f; break;
			case 3: Star.fillAmount = 0.75f; break;
			case 4: Star.fillAmount = 1; break;
			case 5: Star.gameObject.SetActive(false); star5.SetActive(true); break;
		}

		this.gameObject.SetActive(true);
	}
}
