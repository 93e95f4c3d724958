/*
 * Plays the level-clear results screen and pays out its rewards. ShowClearUpPage fills the drop
 * list, reward texts and ad offer, and saves the run's statistics. It then starts a timed chain in
 * which ShowTitle, ShowTitleText, FadeBg and the ShowClearupUI coroutine reveal the screen piece
 * by piece. Watching the ad, or having ads removed, credits an extra reward through FinishAd,
 * after which Update counts the shown totals up. The confirm button resets everything with
 * OutClearUpUI before going back to level select, so the next run starts from the hidden layout.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using System;

public class UI_VictoryClearup : MonoBehaviour
{
    public float DelayShowOtherTime = 2;

    public float TitleMoveTime = 1;

    public float BgFadeTime = 0.5f;

    public float UIShowInterval = 0.3f;

    public float ShowBtn_ConfirmTime = 2;

    /// <summary>
    /// Height the drop list scrolls for each further block of six items.
    /// </summary>
    private int ScrollContentMoveDistant = 370;

    public Text DiamondCountText;

    public Text CoinCountText;

    public RectTransform UI_Title;

    public RectTransform DropListBg;

    public RectTransform ExtraItem;

    public RectTransform DropList;

    public RectTransform Btn_Ad;

    public RectTransform Btn_Confirm;

    public Image UI_bg;

    public RectTransform TitleLeftImg;

    public RectTransform TitleRightImg;

    public RectTransform TitleText;

    public Image TitleBg;

    public GameObject ExtraItem1;

    public GameObject ExtraItem2;

    public RectTransform RobotIcon;

    public GameObject ContentText;

    public Text AdText;

    public GameObject AdFinishDialog;

    public Text AdFinishCoinNum;

    public Text AdFinishCoin2Num;

    public InitClearupDropList InitClearupDropList;

    /// <summary>
    /// Extra reward the ad grants, computed in SetAdText and credited in FinishAd.
    /// </summary>
    private int resultCoin;

    private int resultDimond;

    /// <summary>
    /// Set when the reward dialog closes; Update then counts the texts up for just over a second.
    /// </summary>
    private bool isStartLerp;

    private float timer;

    void Start()
    {

    }

    void Update()
    {
        // While counting, diamonds rise by 1 and coins by 2 per frame as long as the text is below
        // the extra reward; the texts must hold plain integers for int.Parse.
        if (isStartLerp)
        {
            timer += Time.deltaTime;
            if (resultDimond > int.Parse(DiamondCountText.text))
            {
                DiamondCountText.text = (int.Parse(DiamondCountText.text) + 1).ToString();
            }
            if (resultCoin > int.Parse(CoinCountText.text))
            {
                CoinCountText.text = (int.Parse(CoinCountText.text) + 2).ToString();
            }
        }
        // timer only advances while counting, so after more than one second the texts are set to
        // base plus extra. With base 100 coins at rate 3, the coins count up from 100 and end at
        // 300.
        if (timer > 1)
        {
            timer = 0;
            isStartLerp = false;
            DiamondCountText.text = String.Format("{0}", resultDimond + Datapool.me.PassLevelCoin2);
            CoinCountText.text = String.Format("{0}", resultCoin + Datapool.me.PassLevelCoin);
        }
    }

    public void OnEnable()
    {
        // Battle particles are turned off whenever this page appears.
        Startup.me.BattleParticle.SetActive(false);
    }

    public void ShowClearUpPage(float DelayShowTitleTime, float DelayShowOtherTime)
    {
        // A video is shown right away only when IsNeedShowAd is 1 and one is ready.
        if (Datapool.me.IsNeedShowAd == 1 && UPLTV.me.IsVideoReady())
        {
            UPLTV.me.ShowVideo(AdType.Revive);
        }
        this.DelayShowOtherTime = DelayShowOtherTime;
        // Shown first: the drop items read their count texts, which an inactive page hides.
        transform.gameObject.SetActive(true);
        InitClearupDropList.ShowDropItem();
        SetExtraItemText();
        SetAdText();
        SavaTempData();

        // Invoke and StartCoroutine take method names as strings, so renaming ShowTitle, FadeBg or
        // ShowClearupUI silently breaks the chain.
        Invoke("ShowTitle", DelayShowTitleTime);

        TDGAMission.OnCompleted(Datapool.me.LevelInfo);
    }

    public void ShowTitle()
    {
        // Slides the two title halves from their reset spots (-300 and 0, set in OutClearUpUI) to
        // 0 and -300; when the right half's tween finishes, ShowTitleText starts.
        TitleLeftImg.DOAnchorPosX(0, 0.1f);
        TitleRightImg.DOAnchorPosX(-300, 0.1f).OnComplete(ShowTitleText);
    }

    public void ShowTitleText()
    {
        TitleText.DOScaleY(1, 0.2f).SetEase(Ease.OutBack);
        TitleBg.DOFade(1, 0.6f);
        // The background fade waits DelayShowOtherTime, the value passed to ShowClearUpPage.
        Invoke("FadeBg", DelayShowOtherTime);
    }

    public void FadeBg()
    {
        UI_bg.DOFade(1, BgFadeTime).OnComplete(StartUICoroutine);
    }

    public void StartUICoroutine()
    {
        StartCoroutine("ShowClearupUI");
    }

    private IEnumerator ShowClearupUI()
    {
        // One WaitForSeconds is reused for every interval step.
        var timer = new WaitForSeconds(UIShowInterval);
        Startup.me.playSound(32, 0, false, 1f);

        DropListBg.gameObject.SetActive(true);
        // On iPad the drop list background opens only vertically, to 0.89 height.
        if (GUtil.IsIpad())
        {
            DropListBg.DOScaleY(0.89f, 0.2f).SetEase(Ease.OutBack);
        }
        else
        {
            DropListBg.DOScale(1, 0.2f).SetEase(Ease.OutBack);
        }
        yield return timer;
        ExtraItem.gameObject.SetActive(true);
        ExtraItem1.SetActive(true);
        yield return timer;
        ExtraItem2.SetActive(true);
        yield return timer;
        int moveCount = 1;
        DropList.gameObject.SetActive(true);
        for (int i = 0; i < InitClearupDropList.DropItemList.Count; i++)
        {
            // After every six items the content scrolls one more block: item 6 moves it to 370,
            // and item 12 moves it to 740.
            if ((i % 6 == 0) && i != 0)
            {
                InitClearupDropList.ScrollContent.DOAnchorPosY(moveCount * ScrollContentMoveDistant, 0.3f);
                moveCount++;
                yield return timer;
            }
            InitClearupDropList.DropItemList[i].gameObject.SetActive(true);
            yield return new WaitForSeconds(0.1f);
        }
        yield return timer;
        // Players with ads removed get the extra reward at once. Others see the ad button and
        // robot prompt, and wait ShowBtn_ConfirmTime before confirm appears.
        if (Datapool.me.RemoveAd == 1)
        {
            FinishAd();
        }
        else
        {
            Btn_Ad.gameObject.SetActive(true);

            RobotIcon.DOAnchorPosX(-176, 0.2f);
            yield return new WaitForSeconds(0.5f);
            ContentText.SetActive(true);

            yield return new WaitForSeconds(ShowBtn_ConfirmTime);
        }
        // Confirm is placed per device before it is shown.
        if (GUtil.IsIpad())
        {
            Btn_Confirm.anchoredPosition = new Vector3(0, -1265, 0);
        }
        else
        {
            Btn_Confirm.anchoredPosition = new Vector3(0, -1520, 0);
        }
        Btn_Confirm.gameObject.SetActive(true);

    }

    public void Btn_VictoryComfirm()
    {
        // Without ad removal, an interstitial shows about 30% of the time when one is ready.
        if (Datapool.me.RemoveAd==0 && GUtil.RandomBool(0.3f) && UPLTV.me.IsIntersitialAdReady())
        {
            UPLTV.me.showIntersitialAd();
        }
        ConversationController.me.CheckCondition();
        Startup.me.UI_LevelSelect.gameObject.SetActive(true);
        Startup.me.UI_LevelSelect.LevelDetail.Btn_Close();
        Startup.me.UI_LevelSelect.SectionSelect.LeftArrowAnim.GetComponent<RectTransform>().anchoredPosition = new Vector3(64, 20, 0);
        Startup.me.UI_LevelSelect.SectionSelect.RightArrowAnim.GetComponent<RectTransform>().anchoredPosition = new Vector3(-2, 20, 0);

        SoundManager.Me.PlayBgm("bgm/bg", true);
        // Resets the layout while the page is still active, then hides it and restarts.
        OutClearUpUI();
        transform.gameObject.SetActive(false);
        Startup.me.RestartGame();
    }

    public void Btn_VictoryTryAgain()
    {
        Startup.me.UI_LevelSelect.gameObject.SetActive(true);
        Startup.me.RestartGame();
    }

    public void Btn_AdClick()
    {
        // If no video is ready, a localized message shows and no reward is granted.
        if (!UPLTV.me.IsVideoReady())
        {
            Startup.me.ShowMessage(GUtil.GetLanguageString(1139));
            return;
        }
        UPLTV.me.ShowVideo(AdType.doubleAward);
        // The handler is added on every click; UPLTV clears it once the reward is given.
        UPLTV.me.OnAdEnd += FinishAd;
    }

    /// <summary>
    /// Credits the extra coins and diamonds to PlayerDataInfo and saves; the ad callback and ad
    /// removal both lead here.
    /// </summary>
    public void FinishAd()
    {
        AdFinishCoinNum.text = resultCoin.ToString();
        AdFinishCoin2Num.text = resultDimond.ToString();
        AdFinishDialog.SetActive(true);
        PlayerDataInfo.me.Coin1 += resultCoin;
        PlayerDataInfo.me.Coin2 += resultDimond;
        Pref3.Flush();
        RobotIcon.gameObject.SetActive(false);
        ContentText.gameObject.SetActive(false);
    }

    public void Btn_CloseAdFinishDialog()
    {
        AdFinishDialog.SetActive(false);
        // Starts the count-up in Update once the player closes the reward dialog.
        isStartLerp = true;
    }

    public void SetExtraItemText()
    {
        DiamondCountText.text = Datapool.me.PassLevelCoin2.ToString();
        CoinCountText.text = Datapool.me.PassLevelCoin.ToString();
    }

    public void SetAdText()
    {
        int coin1 = Datapool.me.PassLevelCoin;
        int coin2 = Datapool.me.PassLevelCoin2;
        // Extra reward is base times (rate - 1), so base plus extra equals base times rate. For
        // example, 50 coins at rate 2 gives 50 extra, and rate 1 gives none.
        resultCoin = coin1 * (Datapool.me.PassLevelAwardAdRate - 1);
        resultDimond = coin2 * (Datapool.me.PassLevelAwardAdRate - 1);

        AdText.text = GUtil.GetLanguageString(730) + resultCoin.ToString() + GUtil.GetLanguageString(383) + resultDimond.ToString() + GUtil.GetLanguageString(384);
    }

    public void SavaTempData()
    {

        // Adds this run's temporary counters to the lifetime totals and saves.
        Datapool.me.PassRoomNum += Datapool.me.TempPassRoom;
        Datapool.me.KillEnemyCount += Datapool.me.TempKillEnemy;
        Datapool.me.GetCoin += Datapool.me.TempGetCoin;
        Datapool.me.KillBossCount += Datapool.me.TempKillBoss;
        Datapool.me.CollectEquiment += Datapool.me.TempGetEquiment;
        Pref3.Flush();
    }

    public void OutClearUpUI()
    {
        // Puts each animated piece back where ShowTitle and ShowClearupUI start from: title halves
        // apart, title text flattened, fades at zero.
        TitleLeftImg.anchoredPosition = new Vector2(-300, TitleLeftImg.anchoredPosition.y);
        TitleRightImg.anchoredPosition = new Vector2(0, TitleRightImg.anchoredPosition.y);
        TitleBg.DOFade(0, 0.01f);
        TitleText.localScale = new Vector3(1, 0, 1);
        UI_bg.DOFade(0, 0.01f);

        DropListBg.DOScale(1, 0.3f);
        DropList.gameObject.SetActive(false);
        DropListBg.gameObject.SetActive(false);

        ExtraItem.gameObject.SetActive(false);
        ExtraItem1.SetActive(false);
        ExtraItem2.SetActive(false);

        RobotIcon.anchoredPosition = new Vector2(200, RobotIcon.anchoredPosition.y);
        RobotIcon.gameObject.SetActive(true);
        ContentText.SetActive(false);

        Btn_Ad.gameObject.SetActive(false);
        Btn_Confirm.gameObject.SetActive(false);

        // Destroy is deferred to the end of the frame, so childCount stays fixed while this loop
        // runs.
        for (int i = 0; i < InitClearupDropList.ScrollContent.childCount; i++)
        {
            Destroy(InitClearupDropList.ScrollContent.GetChild(i).gameObject);
        }
        InitClearupDropList.DropItemList.Clear();
        InitClearupDropList.ScrollContent.anchoredPosition = new Vector2(InitClearupDropList.ScrollContent.anchoredPosition.x, 0);

        // Clears the reward and count-up state, so Update does nothing until the next reward
        // dialog closes.
        resultCoin = 0;
        resultDimond = 0;
        timer = 0;
        isStartLerp = false;
    }
}
