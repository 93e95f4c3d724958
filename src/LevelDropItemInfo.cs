/*
 * Represents one drop item in a level's detail view and shows a matching detail page while it is
 * pressed. The Set methods store the item type plus the id and sprite that type needs.
 * OnPointerDown reads them, fills one of three shared pages held by
 * Startup.me.UI_LevelSelect.LevelDetail, and moves that page under DetailPagePos. OnPointerUp
 * hides all three pages, so each press shows a page only until release.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelDropItemInfo : MonoBehaviour
{
    /// <summary>
    /// Selects the branch in OnPointerDown and is passed on to the page so it can pick its texts.
    /// </summary>
    public E_ItemType itemType;

    /// <summary>
    /// Read only by the commonpart and specialpart branches, where it picks the part record.
    /// </summary>
    public int PartId;
    /// <summary>
    /// Read by the three equipment branches and by the randomequiment branch, where it picks the
    /// sprite set shown.
    /// </summary>
    public int LevelId;

    /// <summary>
    /// Sprite handed to the common or stone page; the random equipment page loads its own sprites
    /// instead.
    /// </summary>
    public Sprite ItemImg;
    /// <summary>
    /// Anchor that the shown page is reparented under.
    /// </summary>
    public Transform DetailPagePos;

    // Start is called before the first frame update
    void Start()
    {
    }
    /// <summary>
    /// 按下的时候打开一个对应的详细显示界面
    /// </summary>
    public void OnPointerDown()
    {
        // Parts, the three equipment kinds, random equipment and stones go to three different
        // pages. Each page's Init method fills and activates it, and SetDetailPagePos then moves
        // it here. A type without a case does nothing and leaves any page as it was.
        switch (itemType)
        {
            case E_ItemType.commonpart:
                Startup.me.UI_LevelSelect.LevelDetail.CommonDetailPage.InitPart(itemType, PartId, ItemImg);
                SetDetailPagePos(Startup.me.UI_LevelSelect.LevelDetail.CommonDetailPage.transform);
                break;
            case E_ItemType.glasses:         
                Startup.me.UI_LevelSelect.LevelDetail.CommonDetailPage.InitEqui(itemType, LevelId, ItemImg);
                SetDetailPagePos(Startup.me.UI_LevelSelect.LevelDetail.CommonDetailPage.transform);
                break;
            case E_ItemType.clothing:
                Startup.me.UI_LevelSelect.LevelDetail.CommonDetailPage.InitEqui(itemType, LevelId, ItemImg);
                SetDetailPagePos(Startup.me.UI_LevelSelect.LevelDetail.CommonDetailPage.transform);
                break;
            case E_ItemType.safecover:
                Startup.me.UI_LevelSelect.LevelDetail.CommonDetailPage.InitEqui(itemType, LevelId, ItemImg);
                SetDetailPagePos(Startup.me.UI_LevelSelect.LevelDetail.CommonDetailPage.transform);
                break;
            case E_ItemType.randomequiment:
                // Only LevelId is passed, and the page picks its own sprites from it.
                Startup.me.UI_LevelSelect.LevelDetail.RangdomEquiPage.Init(LevelId);
                SetDetailPagePos(Startup.me.UI_LevelSelect.LevelDetail.RangdomEquiPage.transform);
                break;
            case E_ItemType.specialpart:
                Startup.me.UI_LevelSelect.LevelDetail.CommonDetailPage.InitPart(itemType, PartId, ItemImg);
                SetDetailPagePos(Startup.me.UI_LevelSelect.LevelDetail.CommonDetailPage.transform);
                break;
            case E_ItemType.core:
                Startup.me.UI_LevelSelect.LevelDetail.StoneDetailPage.Init(itemType, ItemImg);
                SetDetailPagePos(Startup.me.UI_LevelSelect.LevelDetail.StoneDetailPage.transform);
                break;
            case E_ItemType.common:
                Startup.me.UI_LevelSelect.LevelDetail.StoneDetailPage.Init(itemType, ItemImg);
                SetDetailPagePos(Startup.me.UI_LevelSelect.LevelDetail.StoneDetailPage.transform);
                break;
            case E_ItemType.support:
                Startup.me.UI_LevelSelect.LevelDetail.StoneDetailPage.Init(itemType, ItemImg);
                SetDetailPagePos(Startup.me.UI_LevelSelect.LevelDetail.StoneDetailPage.transform);
                break;
            case E_ItemType.sandanstone:
                Startup.me.UI_LevelSelect.LevelDetail.StoneDetailPage.Init(itemType, ItemImg);
                SetDetailPagePos(Startup.me.UI_LevelSelect.LevelDetail.StoneDetailPage.transform);
                break;
            case E_ItemType.fantanstone:
                Startup.me.UI_LevelSelect.LevelDetail.StoneDetailPage.Init(itemType, ItemImg);
                SetDetailPagePos(Startup.me.UI_LevelSelect.LevelDetail.StoneDetailPage.transform);
                break;
            case E_ItemType.jiguangqiangstone:
                Startup.me.UI_LevelSelect.LevelDetail.StoneDetailPage.Init(itemType, ItemImg);
                SetDetailPagePos(Startup.me.UI_LevelSelect.LevelDetail.StoneDetailPage.transform);
                break;
            case E_ItemType.gongjianstone:
                Startup.me.UI_LevelSelect.LevelDetail.StoneDetailPage.Init(itemType, ItemImg);
                SetDetailPagePos(Startup.me.UI_LevelSelect.LevelDetail.StoneDetailPage.transform);
                break;
            case E_ItemType.huixuanqiustone:
                Startup.me.UI_LevelSelect.LevelDetail.StoneDetailPage.Init(itemType, ItemImg);
                SetDetailPagePos(Startup.me.UI_LevelSelect.LevelDetail.StoneDetailPage.transform);
                break;
            case E_ItemType.huojianstone:
                Startup.me.UI_LevelSelect.LevelDetail.StoneDetailPage.Init(itemType, ItemImg);
                SetDetailPagePos(Startup.me.UI_LevelSelect.LevelDetail.StoneDetailPage.transform);
                break;
        }
    }
    /// <summary>
    /// 弹起时，直接隐藏页面
    /// </summary>
    public void OnPointerUp()
    {
        // All three pages are hidden without tracking which one was shown, so release works
        // whichever branch ran.
        Startup.me.UI_LevelSelect.LevelDetail.CommonDetailPage.gameObject.SetActive(false);
        Startup.me.UI_LevelSelect.LevelDetail.StoneDetailPage.gameObject.SetActive(false);
        Startup.me.UI_LevelSelect.LevelDetail.RangdomEquiPage.gameObject.SetActive(false);
    }

    /// <summary>
    /// 将目的物体放到该物体目标
    /// </summary>
    /// <param name="target"></param>
    public void SetDetailPagePos(Transform target)
    {
        // The page is one shared object, so it stays parented under the last pressed item until
        // another press moves it.
        target.transform.SetParent(DetailPagePos);
        // Zeroing the local position after reparenting puts the page's pivot on the anchor's
        // pivot, wherever it sat before.
        target.localPosition = new Vector3(0, 0, 0);
    }

    /// <summary>
    /// Stores what the part branches read; LevelId is left untouched.
    /// </summary>
    public void SetPartData(E_ItemType type, int partId, Sprite partImg)
    {
        itemType = type;
        PartId = partId;
        ItemImg = partImg;
    }

    /// <summary>
    /// Sets only the type and LevelId, which is all the randomequiment branch reads; ItemImg keeps
    /// its prior value.
    /// </summary>
    public void SetLevelId(E_ItemType type, int levelId)
    {
        itemType = type;
        LevelId = levelId;
    }

    /// <summary>
    /// Stores what the glasses, clothing and safecover branches read.
    /// </summary>
    public void SetEquiData(E_ItemType type, int levelId, Sprite equiImg)
    {
        itemType = type;
        LevelId = levelId;
        ItemImg = equiImg;
    }

    /// <summary>
    /// Stores what the stone branches read; both ids are left as they were.
    /// </summary>
    public void SetStoneData(E_ItemType type, Sprite stoneImg)
    {
        itemType = type;
        ItemImg = stoneImg;
    }


}
