/*
 * Runs the level-failed summary page: ShowClearUpPage banks the run's temporary stats and fills
 * the drop list, then a chain of timed steps reveals the title, the backdrop, the drop items and
 * finally the confirm button. Each step is started by an Invoke or a tween's OnComplete, in the
 * order ShowTitle, ShowTitleText, FadeBg, StartUICoroutine. Both fail buttons leave through
 * OutClearUpUI, which returns the title, backdrop and list to the start state the next show
 * expects, then restart the game.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using LeoLuz.PlayingWithSockets;

public class UI_FailClearup : MonoBehaviour
{
    public RectTransform UI_Title;
    public RectTransform DropListBg;
    public RectTransform DropList;
    public RectTransform Btn_Ad;
    public RectTransform Btn_Confirm;
    public Image UI_bg;
    public RectTransform TitleLeftImg;
    public RectTransform TitleRightImg;
    public RectTransform TitleText;
    public Image TitleBg;

    public RectTransform RobotIcon;
    public GameObject ContentText;

    public InitClearupDropList InitClearupDropList;

    public float DelayShowOtherTime = 2f;
    public float TitleMoveTime = 1f;
    public float BgFadeTime = 0.5f;
    public float UIShowInterval = 0.3f;
    public float ShowBtn_ConfirmTime = 2f;

    /// <summary>
    /// Scroll distance for each page of six drop items, so page n scrolls the content to n × 370.
    /// </summary>
    private int ScrollContentMoveDistant = 370;

    public void OnEnable()
    {
        Startup.me.BattleParticle.SetActive(false);
    }

    void Start()
    {
    }

    /// <summary>
    /// The second argument replaces the inspector value of DelayShowOtherTime, which ShowTitleText
    /// reads later; UI_Relive passes 0 and 0, so the steps follow with no added delay.
    /// </summary>
    public void ShowClearUpPage(float DelayShowTitleTime,float DelayShowOtherTime)
    {
        // The Revive video plays only when the data flag equals 1 and a video is ready, and the
        // page setup below runs either way.
        if (Datapool.me.IsNeedShowAd == 1 && UPLTV.me.IsVideoReady())
        {
            UPLTV.me.ShowVideo(AdType.Revive);
        }
        this.DelayShowOtherTime = DelayShowOtherTime;

        // Shown first: the drop items read their count texts, which an inactive page hides.
        // DropItemList is filled long before StartUICoroutine checks its count.
        gameObject.SetActive(true);
        InitClearupDropList.ShowDropItem();
        // Stats are banked as soon as the page opens, before either button can restart the game.
        SavaTempData();

        Invoke("ShowTitle", DelayShowTitleTime);
        TDGAMission.OnFailed(Datapool.me.LevelInfo, "fail");
    }

    public void ShowTitle()
    {
        TitleLeftImg.DOAnchorPosX(0f, 0.1f);
        // The halves slide from the positions OutClearUpUI sets (-300 and 0) to 0 and -300, and
        // the text appears only after the right half finishes.
        TitleRightImg.DOAnchorPosX(-300f, 0.1f).OnComplete(ShowTitleText);
    }

    public void ShowTitleText()
    {
        TitleText.DOScaleY(1f, 0.2f).SetEase(Ease.OutBack);
        TitleBg.DOFade(1f, 0.6f);
        Invoke("FadeBg", DelayShowOtherTime);
    }

    public void FadeBg()
    {
        UI_bg.DOFade(1f, BgFadeTime).OnComplete(StartUICoroutine);
    }

    public void StartUICoroutine()
    {
        // With no drops the list stages are skipped and the confirm button appears at once.
        if (InitClearupDropList.DropItemList.Count > 0)
        {
            StartCoroutine("ShowClearupUI");
        }
        else
        {

            if (GUtil.IsIpad())
            {
                // These are the same confirm positions used at the end of ShowClearupUI.
                Btn_Confirm.anchoredPosition = new Vector3(0, -1265, 0);
            }
            else
            {
                Btn_Confirm.anchoredPosition = new Vector3(0, -1400, 0);
            }
            Btn_Confirm.gameObject.SetActive(true);
        }
    }

    IEnumerator ShowClearupUI()
    {
        // One wait object is reused for every interval pause.
        WaitForSeconds timer = new WaitForSeconds(UIShowInterval);

        DropListBg.gameObject.SetActive(true);
        if (GUtil.IsIpad())
        {
            DropListBg.DOScaleY(0.89f, 0.2f).SetEase(Ease.OutBack);
        }
        else
        {
            DropListBg.DOScale(1f, 0.2f).SetEase(Ease.OutBack);
        }

        yield return timer;

        int moveCount = 1;
        DropList.gameObject.SetActive(true);
        for (int i = 0; i < InitClearupDropList.DropItemList.Count; i++)
        {
            // Every sixth item starts a new page. With 13 items the content scrolls to 370 before
            // item 6 and to 740 before item 12, with an interval pause each time, and each item
            // then shows after 0.1 s.
            if (i % 6 == 0 && i != 0)
            {
                InitClearupDropList.ScrollContent.DOAnchorPosY(moveCount * ScrollContentMoveDistant, 0.3f);
                moveCount++;
                yield return timer;
            }
            InitClearupDropList.DropItemList[i].gameObject.SetActive(true);
            yield return new WaitForSeconds(0.1f);
        }


        yield return timer;
        if (GUtil.IsIpad())
        {
            Btn_Confirm.anchoredPosition = new Vector3(0, -1265, 0);
        }
        else
        {
            Btn_Confirm.anchoredPosition = new Vector3(0, -1400, 0);
        }
        Btn_Confirm.gameObject.SetActive(true);

    }

    public void Btn_FailBack()
    {

        // The interstitial shows on about 30% of presses, and only when ads are not removed and
        // one is ready.
        if (Datapool.me.RemoveAd == 0 &&
          GUtil.RandomBool(0.3f) && UPLTV.me.IsIntersitialAdReady())
        {
            UPLTV.me.showIntersitialAd();
        }


        // Closes level detail and section select and resets the arrow positions, so the player
        // lands on the base level-select view.
        Startup.me.UI_LevelSelect.gameObject.SetActive(true);
        Startup.me.UI_LevelSelect.LevelDetail.Btn_Close();
        Startup.me.UI_LevelSelect.SectionSelect.Btn_Close();
        Startup.me.UI_LevelSelect.SectionSelect.LeftArrowAnim.GetComponent<RectTransform>().anchoredPosition = new Vector3(64, 20, 0);
        Startup.me.UI_LevelSelect.SectionSelect.RightArrowAnim.GetComponent<RectTransform>().anchoredPosition = new Vector3(-2, 20, 0);
        // The page is hidden and reset before RestartGame runs.
        gameObject.SetActive(false);
        OutClearUpUI();
        Startup.me.RestartGame();
    }

    public void Btn_FailTryAgain()
    {

        if (Datapool.me.RemoveAd == 0 &&
           GUtil.RandomBool(0.3f) && UPLTV.me.IsIntersitialAdReady())
        {
            UPLTV.me.showIntersitialAd();
        }


        // Unlike Btn_FailBack, this leaves the level-select panels as they were.
        Startup.me.UI_LevelSelect.gameObject.SetActive(true);
        gameObject.SetActive(false);
        OutClearUpUI();
        Startup.me.RestartGame();
    }

    public void SavaTempData()
    {
        // Each total gains its Temp counterpart, and the Temp values are not cleared here.
        Datapool.me.PassRoomNum += Datapool.me.TempPassRoom;
        Datapool.me.KillEnemyCount += Datapool.me.TempKillEnemy;
        Datapool.me.GetCoin += Datapool.me.TempGetCoin;
        Datapool.me.KillBossCount += Datapool.me.TempKillBoss;
        Datapool.me.CollectEquiment += Datapool.me.TempGetEquiment;
        Pref3.Flush();
    }

    public void OutClearUpUI()
    {
        SoundManager.Me.PlayBgm("bgm/bg", true);
        // These are the start values that ShowTitle and ShowTitleText animate from: the halves
        // off-centre, the title flattened to zero height and the backgrounds transparent.
        TitleLeftImg.anchoredPosition = new Vector2(-300f, TitleLeftImg.anchoredPosition.y);
        TitleRightImg.anchoredPosition = new Vector2(0f, TitleRightImg.anchoredPosition.y);
        TitleBg.DOFade(0f, 0.01f);
        TitleText.localScale = new Vector3(1f, 0f, 1f);
        UI_bg.DOFade(0f, 0.01f);

        DropListBg.DOScale(1f, 0.3f);
        DropList.gameObject.SetActive(false);
        DropListBg.gameObject.SetActive(false);
       
        // Destroy takes effect at the end of the frame, so childCount and the child indices stay
        // fixed during this loop.
        for (int i = 0; i < InitClearupDropList.ScrollContent.childCount; i++)
        {
            Destroy(InitClearupDropList.ScrollContent.GetChild(i).gameObject);
        }
        // The list is cleared along with the destroyed objects, so it keeps no references to them.
        InitClearupDropList.DropItemList.Clear();
        Btn_Confirm.gameObject.SetActive(false);
    }
}
