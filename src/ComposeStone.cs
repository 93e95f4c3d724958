/*
 * Shows the compose panel for the stone selected on the jewel page. On enable it copies that stone
 * from the upgrade page and shows its icon, its rough stone count and its star level, next to a
 * preview one star higher. Clicking either icon opens the shared drop-stone detail popup, for the
 * current stone or for the computed next one, and OnPointUp hides the popup again.
 */
using UnityEngine;
using UnityEngine.UI;
using EasyExcelGenerated;
using DG.Tweening;

public class ComposeStone : MonoBehaviour {
    public Text ComposeText;

    /// <summary>
    /// 当前等级星星图片
    /// </summary>
    public Image CurrentStoneStar;
    public GameObject CurrentStoneStar5;

    /// <summary>
    /// 下一个等级星星图片
    /// </summary>
    public Image NextStoneStar;
    public GameObject NextStoneStar5;

    /// <summary>
    /// 粗糙宝石数量提示语
    /// </summary>
    public Text RoughStoneNumberText;

    public Image CurrentStoneImg;
    public Image NextStoneImg;

    public RectTransform CurrentDetailPagePos;
    public RectTransform NextDetailPagePos;

    PackageItemData StoneInfo;//当前选中的宝石信息
    EasyExcelGenerated.Stone StoneData;//当前选中的宝石数据
    // Use this for initialization
    void Start() {

    }

    /// <summary>
    /// Runs each time the panel is shown, so it reflects the stone selected at that moment.
    /// CurrentStone must already be set, or the reads below throw.
    /// </summary>
    void OnEnable() {
        StoneInfo = Startup.me.UpGradePage.SetJewelPage.CurrentStone;
        StoneData = StoneInfo.store;

        //设置显示图标
        CurrentStoneImg.sprite = Resources.Load<Sprite>(StoneInfo.store.IconPath);
        NextStoneImg.sprite = Resources.Load<Sprite>(StoneInfo.store.IconPath);
        //设置显示粗糙宝石数量
        RoughStoneNumberText.text = StoneData.AddStarNumber.ToString();

        // Both five-star objects are reset and the partial star images are shown again first,
        // because a previous opening may have left them switched the other way.
        NextStoneStar5.SetActive(false);
        CurrentStoneStar5.SetActive(false);
        CurrentStoneStar.gameObject.SetActive(true);
        NextStoneStar.gameObject.SetActive(true);
        // Each star level fills a quarter of the image, and the next image is one step higher: for
        // Star 2 the current fill is 0.5 and the next is 0.75. At 4 the next level is shown by the
        // five-star object, and at 5 no next level is shown.
        switch (StoneData.Star) {
            case 1:
                CurrentStoneStar.fillAmount = 0.25f;
                NextStoneStar.fillAmount = 0.5f;
                break;
            case 2:
                CurrentStoneStar.fillAmount = 0.5f;
                NextStoneStar.fillAmount = 0.75f;
                break;
            case 3:
                CurrentStoneStar.fillAmount = 0.75f;
                NextStoneStar.fillAmount = 1f;
                break;
            case 4:
                CurrentStoneStar.fillAmount = 1;
                NextStoneStar.gameObject.SetActive(false);
                NextStoneStar5.SetActive(true);
                break;

            case 5:
                CurrentStoneStar.gameObject.SetActive(false);
                CurrentStoneStar5.SetActive(true);
                NextStoneStar.gameObject.SetActive(false);
                NextStoneStar5.SetActive(false);
                break;
        }
    }


    public void OnCurrentStoneClick() {
        SetDetailPos(StoneInfo.store.ID, CurrentDetailPagePos);
    }
    public void OnNextStoneClick() {
        // Raises the hundreds part of the id by one and keeps the last two digits: id 305 gives (3
        // + 1) * 100 + 5 = 405.
        int NextStoneID = (StoneInfo.store.ID / 100 + 1) * 100 + StoneInfo.store.ID % 100;
        SetDetailPos(NextStoneID, NextDetailPagePos);
    }

    /// <summary>
    /// Builds a temporary PackageItemData from the static stone row, so the popup can show a stone
    /// that is not an owned item.
    /// </summary>
    public void SetDetailPos(int stoneId, RectTransform pos) {
        EasyExcelGenerated.Stone data = StaticDataHelper.me.GetStoreData(stoneId);
        PackageItemData tdata = new PackageItemData();
        tdata.store = data;
        tdata.AttrType1 = data.AttributeType;
        tdata.Attr1 = data.AttributeNumberDown1;
        Startup.me.DropStoneDetail.Init(tdata);
        // Parenting the popup to the anchor and zeroing its anchored position places it on that
        // anchor. Assigning transform.parent afterwards keeps that world position while moving the
        // popup under DialogNode.
        Startup.me.DropStoneDetail.transform.SetParent(pos);
        Startup.me.DropStoneDetail.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, 0);
        Startup.me.DropStoneDetail.transform.parent = Startup.me.DialogNode;
    }

    public void OnPointUp() {
        Startup.me.DropStoneDetail.gameObject.SetActive(false);
    }

}
