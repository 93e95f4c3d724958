/*
 * Handles the diamond shop page. Each purchase callback adds a fixed amount to Datapool.me.Coin2,
 * swaps the loading page for the completion page, reports an Adjust event and flushes Pref3 to
 * save the balance. loading and PurchaseFailed switch between the loading and failure pages, and
 * ClosePage hides both result pages. The free option grants 5 diamonds through the video ad's end
 * event.
 */
using UnityEngine;
using UnityEngine.UI;
using com.adjust.sdk;

public class BuyDiamond : MonoBehaviour {

    public GameObject FailPage;
    public GameObject CompletePage;
    public GameObject loadingPage;

	void Start () {
	}

    public void PurchaseFailed()
    {
        loadingPage.SetActive(false);
        FailPage.SetActive(true);
    }

    public void ClosePage()
    {
        FailPage.SetActive(false);
        CompletePage.SetActive(false);
    }

    /// <summary>
    /// 观看视频获取砖石
    /// </summary>
    public void GetFreeDimond()
    {
        // When no video is ready the player only gets a message and no handler is attached, so
        // nothing is granted.
        if (!UPLTV.me.IsVideoReady())
        {
            Startup.me.ShowMessage(GUtil.GetLanguageString(1139));
            return;
        }
        UPLTV.me.ShowVideo(AdType.freeDimond);
        // The reward is paid by GiveDimond when UPLTV raises OnAdEnd, not when ShowVideo returns.
        UPLTV.me.OnAdEnd += this.GiveDimond;
    }

    public void loading()
    {
        loadingPage.SetActive(true);
    }

    public void GiveDimond()
    {
        Datapool.me.Coin2 += 5;
    }

    /// <summary>
    /// Each BuyDiamondN method follows the same order: credit N to Coin2, hide loading, show
    /// completion, track its own Adjust event token, then flush so the credit is saved.
    /// </summary>
    public void BuyDiamond60()
    {
        Datapool.me.Coin2 += 60;
        loadingPage.SetActive(false);
        CompletePage.SetActive(true);
        var adjustEvent = new AdjustEvent("ADJUST_EVENT_TOKEN_60");
        Adjust.trackEvent(adjustEvent);
        Pref3.Flush();
    }

    public void BuyDiamond310()
    {
        Datapool.me.Coin2 += 310;
        loadingPage.SetActive(false);
        CompletePage.SetActive(true);
        var adjustEvent = new AdjustEvent("ADJUST_EVENT_TOKEN_310");
        Adjust.trackEvent(adjustEvent);
        Pref3.Flush();
    }

    public void BuyDiamond640()
    {
        Datapool.me.Coin2 += 640;
        loadingPage.SetActive(false);
        CompletePage.SetActive(true);
        var adjustEvent = new AdjustEvent("ADJUST_EVENT_TOKEN_640");
        Adjust.trackEvent(adjustEvent);
        Pref3.Flush();
    }

    public void BuyDiamond1080()
    {
        Datapool.me.Coin2 += 1080;
        loadingPage.SetActive(false);
        CompletePage.SetActive(true);
        var adjustEvent = new AdjustEvent("ADJUST_EVENT_TOKEN_1080");
        Adjust.trackEvent(adjustEvent);
        Pref3.Flush();
    }

    public void BuyDiamond2160()
    {
        Datapool.me.Coin2 += 2160;
        loadingPage.SetActive(false);
        CompletePage.SetActive(true);
        var adjustEvent = new AdjustEvent("ADJUST_EVENT_TOKEN_2160");
        Adjust.trackEvent(adjustEvent);
        Pref3.Flush();
    }

    public void BuyDiamond3980()
    {
        Datapool.me.Coin2 += 3980;
        loadingPage.SetActive(false);
        CompletePage.SetActive(true);
        var adjustEvent = new AdjustEvent("ADJUST_EVENT_TOKEN_3980");
        Adjust.trackEvent(adjustEvent);
        Pref3.Flush();
    }

    public void BuyDiamond10240()
    {
        Datapool.me.Coin2 += 10240;
        loadingPage.SetActive(false);
        CompletePage.SetActive(true);
        var adjustEvent = new AdjustEvent("ADJUST_EVENT_TOKEN_10240");
        Adjust.trackEvent(adjustEvent);
        Pref3.Flush();
    }

    /// <summary>
    /// Sets the RemoveAd flag to 1 and credits 7260 diamonds in one step; unlike the other packs it
    /// tracks no Adjust event.
    /// </summary>
    public void BuyDiamond7260RemoveAd()
    {
        Datapool.me.RemoveAd = 1;
        loadingPage.SetActive(false);
        Datapool.me.Coin2 += 7260;
        CompletePage.SetActive(true);
        Pref3.Flush();
    }
}
