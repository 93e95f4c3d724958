/*
 * Fills the decompose panel for the stone selected on the jewel page each time the panel is
 * enabled. It shows the icon, a star image filled a quarter per star level (five stars switch to a
 * separate object) and the stone's decompose count.
 */
using UnityEngine;
using UnityEngine.UI;
using EasyExcelGenerated;
using DG.Tweening;

public class DecomposeStone : MonoBehaviour {

    public Text DecomposeText;

    /// <summary>
    /// 星星图片
    /// </summary>
    public Image Star;
    public GameObject StoneStar5;
    /// <summary>
    /// 粗糙宝石数量提示语
    /// </summary>
    public Text RoughStoneNumberText;

    public Image StoneImg;

    PackageItemData StoneInfo;//当前选中的宝石信息

    void Start() {

    }

    private void OnEnable() {
        // Resets the five-star object first, so one left from a previous five-star stone does not
        // stay shown.
        StoneStar5.SetActive(false);
        Star.gameObject.SetActive(true);
        StoneInfo = Startup.me.UpGradePage.SetJewelPage.CurrentStone;
        StoneImg.sprite = Resources.Load<Sprite>(StoneInfo.store.IconPath);
        switch (StoneInfo.store.Star) {
            case 1:
                Star.fillAmount = 0.25f;
                break;
            case 2:
                Star.fillAmount = 0.5f;
                break;
            case 3:
                Star.fillAmount = 0.75f;
                break;
            case 4:
                Star.fillAmount = 1;
                break;
            case 5:
                Star.gameObject.SetActive(false);
                StoneStar5.SetActive(true);
                break;
        }
        RoughStoneNumberText.text = StoneInfo.store.DecomposeNumber.ToString();
    }


}
