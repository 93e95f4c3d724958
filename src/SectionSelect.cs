/*
 * Drives a three-page level picker in which each page shows one section's levels. Awake collects
 * the three item arrays into AllLevelItem by page, and OnEnable fills them from static data and
 * the player's progress. The arrow buttons slide pages left or right, moving CurrentPageNum and
 * CurrentSectionId together. QuicklyEnterSection reuses those arrow steps to reach a target page
 * before opening a level's detail page, and PreSetSectionPage places the pages at once without
 * tweens.
 */
using DG.Tweening;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class SectionSelect : MonoBehaviour
{
    public int StartSectionId;
    public int EndSectionId;
    public Transform[] PageIcon;
    public int CurrentSectionId = 1;//当前section ID

    public LevelItem[] Page1LevelItemList;
    public LevelItem[] Page2LevelItemList;
    public LevelItem[] Page3LevelItemList;
    /// <summary>
    /// Index i holds the items of page i + 1; Awake fills it, so its order must match the page
    /// order of AllSectionPage and SectionNameText.
    /// </summary>
    List<LevelItem[]> AllLevelItem = new List<LevelItem[]>();
    public RectTransform[] AllSectionPage;
    public Text[] SectionNameText;
    /// <summary>
    /// Page number from 1 to 3; array lookups use CurrentPageNum - 1.
    /// </summary>
    public int CurrentPageNum = 1;
    int StartPageNum = 1;
    int EndPageNum = 3;
    public Transform CurrentPageIcon;
    public Text CurrentSectionName;

    public Button BtnClose;
    public RectTransform LeftArrowAnim;
    public RectTransform RightArrowAnim;
    public AnimationClip LeftArrowOut;
    public AnimationClip LeftArrowIn;
    public AnimationClip RightArrowOut;
    public AnimationClip RightArrowIn;
    public Text CurrentSectionText; 
    public RectTransform Frame;

    EasyExcelGenerated.section section;
    EasyExcelGenerated.level level;
    int LevelStartId;
    int LevelEndId;

    private void Awake()
    {
        AllLevelItem.Add(Page1LevelItemList);
        AllLevelItem.Add(Page2LevelItemList);
        AllLevelItem.Add(Page3LevelItemList);
    }

    void Start()
    {

    }

    void OnEnable()
    {
        InitAllLevelItem();
        SetCurrentPageIcon();

        LeftArrowAnim.gameObject.SetActive(true);
        RightArrowAnim.gameObject.SetActive(true);
        // Both arrows are shown first, then the one pointing past the first or last page is
        // hidden.
        if (CurrentPageNum == 1)
        {
            LeftArrowAnim.gameObject.SetActive(false);
        }
        if (CurrentPageNum == 3)
        {
            RightArrowAnim.gameObject.SetActive(false);
        }
    }

    public void Btn_Close()
    {
        Startup.me.UI_LevelSelect.RegioSelect.gameObject.SetActive(true);
        Startup.me.UI_LevelSelect.SaveIDData();
        this.gameObject.SetActive(false);

        LeftArrowAnim.gameObject.SetActive(false);
        RightArrowAnim.gameObject.SetActive(false);
    }
    public void Btn_Right()
    {
        // At the last page nothing moves, so the page and section ids cannot pass page 3.
        if (CurrentPageNum >= EndPageNum)
        {
            return;
        }
        LeftArrowAnim.gameObject.SetActive(true);
        // The outgoing page slides to x -850 and shrinks to 0.7 over 0.3 s while the next page
        // slides to the centre; both tweens run together.
        AllSectionPage[CurrentPageNum - 1].DOAnchorPosX(-850, 0.3f).SetEase(Ease.OutQuint);
        AllSectionPage[CurrentPageNum - 1].DOScale(new Vector3(0.7f, 0.7f, 0.7f), 0.3f).SetEase(Ease.OutQuint);
        CurrentSectionId++;
        CurrentPageNum++;
        AllSectionPage[CurrentPageNum - 1].DOAnchorPosX(0, 0.3f).SetEase(Ease.OutQuint);
        // On iPad the centred page settles at 0.71 scale instead of 1.
        if (GUtil.IsIpad())
        {
            AllSectionPage[CurrentPageNum - 1].DOScale(new Vector3(0.71f, 0.71f, 0.71f), 0.3f).SetEase(Ease.OutQuint);
        }
        else
        {
            AllSectionPage[CurrentPageNum - 1].DOScale(new Vector3(1f, 1f, 1f), 0.3f).SetEase(Ease.OutQuint);

        }
        SetCurrentPageIcon();
        if (CurrentPageNum >= EndPageNum)
        {
            RightArrowAnim.gameObject.SetActive(false);
        }
    }
    public void Btn_Left()
    {
        // At the first page the left arrow is hidden and nothing else changes.
        if (CurrentPageNum <= StartPageNum)
        {
            LeftArrowAnim.gameObject.SetActive(false);
            return;
        }
        RightArrowAnim.gameObject.SetActive(true);
        // Mirror of Btn_Right: the outgoing page leaves to x 850 and the previous page comes to
        // the centre.
        AllSectionPage[CurrentPageNum - 1].DOAnchorPosX(850, 0.3f).SetEase(Ease.OutQuint);
        AllSectionPage[CurrentPageNum - 1].DOScale(new Vector3(0.7f, 0.7f, 0.7f), 0.3f).SetEase(Ease.OutQuint);
        CurrentSectionId--;
        CurrentPageNum--;
        AllSectionPage[CurrentPageNum - 1].DOAnchorPosX(0, 0.3f).SetEase(Ease.OutQuint);
        if (GUtil.IsIpad())
        {
            AllSectionPage[CurrentPageNum - 1].DOScale(new Vector3(0.71f, 0.71f, 0.71f), 0.3f).SetEase(Ease.OutQuint);
        }
        else
        {
            AllSectionPage[CurrentPageNum - 1].DOScale(new Vector3(1f, 1f, 1f), 0.3f).SetEase(Ease.OutQuint);

        }
        SetCurrentPageIcon();
        if (CurrentPageNum <= StartPageNum)
        {
            LeftArrowAnim.gameObject.SetActive(false);
        }


    }

    public void InitAllLevelItem()
    {
        // Starts one before the region's first section because the loop pre-increments, so the
        // pages get sections SectionStart, SectionStart + 1 and SectionStart + 2.
        int currentSectionId = Startup.me.UI_LevelSelect.RegioSelect.region.SectionStart - 1;  //当前Sectionid


        // Levels up to this id are playable; e.g. with PassLevelNumber 7, shown levels up to 8
        // unlock, level 8 gets the Frame and 9 onward stay locked.
        int t_unlockLevelId = PlayerDataInfo.me.PassLevelNumber + 1;  //最新已解锁的

        // Hidden first so no frame shows when the next level is on none of the three pages.
        Frame.gameObject.SetActive(false);

        for (int i = 0; i < 3; i++)
        {
            section = StaticDataHelper.me.GetSectionInfo(++currentSectionId);
            // Each page's items take consecutive level ids from the section's LevelStart, one per
            // item, so the number of items decides how many levels a page shows.
            int sectionLevelId = section.LevelStart - 1;

            SectionNameText[i].text = GUtil.GetLanguageString(section.Name);

            for (int j = 0; j < AllLevelItem[i].Length; j++)
            {
                ++sectionLevelId;
                level = StaticDataHelper.me.GetLevelData(sectionLevelId);
                AllLevelItem[i][j].transform.Find("Num_Text").GetComponent<Text>().text = level.ID + " ";
                AllLevelItem[i][j].transform.Find("LevelName").GetComponent<Text>().text = GUtil.GetLanguageString(level.Name);
                AllLevelItem[i][j].LevelId = sectionLevelId;

                if (sectionLevelId <= t_unlockLevelId)
                {
                    if (sectionLevelId == t_unlockLevelId)
                    {
                        // Reparenting keeps the world transform, so position and scale are reset
                        // to sit on the item.
                        Frame.SetParent(AllLevelItem[i][j].transform);
                        Frame.anchoredPosition = new Vector2(0, 0);
                        Frame.localScale = new Vector3(1, 1, 1);

                        Frame.gameObject.SetActive(true);
                    }

                    AllLevelItem[i][j].transform.Find("LockNum").gameObject.SetActive(false);
                    AllLevelItem[i][j].transform.Find("mask").gameObject.SetActive(false);
                    AllLevelItem[i][j].GetComponent<Button>().interactable = true;
                }
                else
                {
                    AllLevelItem[i][j].transform.Find("LockNum").gameObject.SetActive(true);
                    AllLevelItem[i][j].transform.Find("mask").gameObject.SetActive(true);
                    AllLevelItem[i][j].GetComponent<Button>().interactable = false;
                }
            }
        }
    }


    public void SetCurrentPageIcon()
    {
        // Moves the marker under the icon of the current page and replays its animation;
        // CurrentPageNum must index PageIcon, so it needs a value from 1 to its length.
        CurrentPageIcon.SetParent(PageIcon[CurrentPageNum - 1]);
        CurrentPageIcon.localPosition = new Vector3(0, 0, 0);
        CurrentPageIcon.GetComponent<Animation>().Play();
        // Any other page number leaves the label unchanged.
        switch (CurrentPageNum)
        {
            case 1:
                CurrentSectionText.text = GUtil.GetLanguageString(766);
                break;
            case 2:
                CurrentSectionText.text = GUtil.GetLanguageString(767);
                break;
            case 3:
                CurrentSectionText.text = GUtil.GetLanguageString(768);
                break;
        }


    }

    public void QuicklyEnterSection(int sectionId, int LevelId)
    {
        // The target page is 1 for StartSectionId, 3 for EndSectionId and 2 otherwise; each arrow
        // step starts its own tweens, so the pages animate to the target.
        if (sectionId == StartSectionId)
        {
            if (CurrentPageNum != 1)
            {
                while (CurrentPageNum > 1)
                {
                    Btn_Left();
                }
            }
        }
        else if (sectionId == EndSectionId)
        {
            if (CurrentPageNum != 3)
            {
                while (CurrentPageNum < 3)
                {
                    Btn_Right();
                }
            }
        }
        else
        {
            while (CurrentPageNum > 2 && CurrentPageNum != 2)
            {
                Btn_Left();
            }
            while (CurrentPageNum < 2 && CurrentPageNum != 2)
            {
                Btn_Right();
            }
        }
        // Set after the arrow steps, which move the section id along with the page.
        CurrentSectionId = sectionId;
        // Refreshes the items, then opens the detail page of the first item whose LevelId matches;
        // if none matches, nothing opens.
        InitAllLevelItem();
        for (int j = 0; j < AllLevelItem.Count; j++)
        {
            for (int i = 0; i < AllLevelItem[j].Length; i++)
            {
                if (AllLevelItem[j][i].LevelId == LevelId)
                {
                    AllLevelItem[j][i].Btn_OpenLevelDetailPage();
                    return;
                }
            }
        }
        
    }

    public void PreSetSectionPage()
    {
        // Sets every page at once with no tween: pages before the current one wait at x -850 and
        // later ones at x 850, both at 0.7 scale, and the current one sits centred at scale 1.
        for (int i = 0; i < Startup.me.UI_LevelSelect.SectionSelect.AllSectionPage.Length; i++)
        {
            if (i == CurrentPageNum - 1)
            {
                Startup.me.UI_LevelSelect.SectionSelect.AllSectionPage[i].anchoredPosition = new Vector2(0, 0);
                Startup.me.UI_LevelSelect.SectionSelect.AllSectionPage[i].localScale = new Vector3(1, 1, 1);
            }
            else if (i < CurrentPageNum - 1)
            {
                Startup.me.UI_LevelSelect.SectionSelect.AllSectionPage[i].anchoredPosition = new Vector2(-850, 0);
                Startup.me.UI_LevelSelect.SectionSelect.AllSectionPage[i].localScale = new Vector3(0.7f, 0.7f, 0.7f);
            }
            else if (i > CurrentPageNum - 1)
            {
                Startup.me.UI_LevelSelect.SectionSelect.AllSectionPage[i].anchoredPosition = new Vector2(850, 0);
                Startup.me.UI_LevelSelect.SectionSelect.AllSectionPage[i].localScale = new Vector3(0.7f, 0.7f, 0.7f);
            }
        }
    }

    public void ArrowOut()
    {
        // Tweens both arrows to fixed x positions over 0.5 s; ArrowIn moves them to another pair
        // of positions.
        LeftArrowAnim.DOAnchorPosX(-5, 0.5f);
        RightArrowAnim.DOAnchorPosX(12+ 61, 0.5f);

    }
    public void ArrowIn()
    {
        LeftArrowAnim.DOAnchorPosX(18 + 46, 0.5f);
        RightArrowAnim.DOAnchorPosX(-2, 0.5f);
    }
}
