/*
 * Closes the level-select page behind a full-screen fade mask and stores the chosen region and
 * section group in player data. Closing fades the mask in and saves at once. When the fade-in
 * ends, the mask fades out, the prepare UI shows, any close callback runs, this page hides, and
 * main-view raycasting and scrolling resume.
 */
using UnityEngine;
using DG.Tweening;

public class UI_LevelSelect : MonoBehaviour
{
    public RegioSelect RegioSelect;
    public SectionSelect SectionSelect;
    public LevelDetail LevelDetail;
    public Animation PageMoveAnim;
    public AnimationClip PageMoveInClip;
    public AnimationClip PageMoveOutClip;

    void Start()
    {


    }

    public void Btn_CloseLevelSelect()
    {
        Startup.me.UIChangeMask.gameObject.SetActive(true);
        Startup.me.UIChangeMask.DOFade(1, Startup.me.UIChangeMaskFadeTime).OnComplete(UIChangeEnd);

        SaveIDData();

    }

    void UIChangeEnd()
    {
        Startup.me.UIChangeMask.DOFade(0, Startup.me.UIChangeMaskFadeTime).OnComplete(() => { Startup.me.UIChangeMask.gameObject.SetActive(false); });

        Startup.me.UI_Prepare.SetActive(true);

        if (MainPageBuildingClick.CloseOneLevelPage != null)
            MainPageBuildingClick.CloseOneLevelPage();

        gameObject.SetActive(false);
        Startup.me.Physics2DRaycaster.enabled = true;
        Startup.me.MainViewMove.scrollRect.enabled = true;
    }


    public void SaveIDData()
    {
        PlayerDataInfo.me.LastRegioId = RegioSelect.CurrentRegioId;
        // The group ID packs section and page number into one value, for example section 3 page 2
        // gives 32.
        PlayerDataInfo.me.SetLastSectionId(RegioSelect.CurrentRegioId,GetGroupId(SectionSelect.CurrentSectionId,SectionSelect.CurrentPageNum));
        Pref3.Flush();
    }

    void HideSelf()
    {
        gameObject.SetActive(false);
    }

    int GetGroupId(int sectionId,int PageNum)
    {
        return sectionId * 10 + PageNum;
    }

}
