/*
 * Controls the achievement page. InitAllItem calls OnEnable on each item directly. Refresh asks
 * each item to check whether it levelled up and shows Startup.me.AchievementIcon as soon as
 * isShowIcon is true. Btn_Back fades the shared change mask in, refreshes the icon, and when the
 * fade ends returns to the prepare page and hides this one.
 */
using UnityEngine;

using UnityEngine.UI;

using DG.Tweening;


using UnityEngine.SceneManagement;
public class UI_Achievement : MonoBehaviour
{
    /// <summary>
    /// 动画模块
    /// </summary>
    public Animation PageAnim;
    public AnimationClip PageMoveInClip;
    public AnimationClip PageMoveOutClip;

    public bool isShowIcon = false;
		
	public AchievementItem[] itemList;

    void Start()
    {
    }
    public void InitAllItem()
    {
        for(int i = 0;i < itemList.Length;++i)
        {
            itemList[i].OnEnable();
        }
    }
    public void Refresh()
    {
        for (int i = 0; i < itemList.Length; ++i)
        {
            itemList[i].CheckAchievementIsLevelUp();
            // isShowIcon is read after each item's check, and the loop stops at the first item
            // after which it is true. Refresh itself never sets it back to false.
            if (isShowIcon)
            {
                Startup.me.AchievementIcon.SetActive(true);
                break;
            }
        }

        if (!isShowIcon)
        {
            Startup.me.AchievementIcon.SetActive(false);
        }
    }

    public void Btn_Back()
    {
        Startup.me.UIChangeMask.gameObject.SetActive(true);
        Startup.me.UIChangeMask.DOFade(1,Startup.me.UIChangeMaskFadeTime).OnComplete(UIChangeEnd);

        // This runs right away, before the mask fade that leads to UIChangeEnd has finished.
        Refresh();
    }

    void UIChangeEnd()
    {
        Startup.me.UIChangeMask.DOFade(0, Startup.me.UIChangeMaskFadeTime).OnComplete(() => { Startup.me.UIChangeMask.gameObject.SetActive(false); });
        //背景改成主界面
        Startup.me.UI_Prepare.SetActive(true);
        //关闭上一个页面
        if (MainPageBuildingClick.CloseOneLevelPage != null)
        {
            MainPageBuildingClick.CloseOneLevelPage();
        }
        Startup.me.Physics2DRaycaster.enabled = true;
        this.gameObject.SetActive(false);
    }

    public void HideThisPage()
    {
        this.gameObject.SetActive(false);
    }
}
