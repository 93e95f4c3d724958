/*
 * Wraps the UPSDK ad SDK and records ad events with Adjust. Awake publishes the instance as me,
 * sets the reward callbacks and starts the SDK. Callers put a handler in OnAdEnd and call
 * ShowVideo. When the SDK reports the reward given, that handler runs. Interstitial ads have their
 * own ready check and show call.
 */
using UnityEngine;
using Polymer;
using com.adjust.sdk;

public class UPLTV : MonoBehaviour
{

    public static UPLTV me;

    private string adId = string.Empty;
    AdType adType;
    public System.Action OnAdEnd;

    void Awake()
    {
        // The last instance woken becomes the shared one.
        me = this;
        InitAd();
    }

    void Start()
    {

    }

    public void InitAd()
    {
        // The callbacks are set before initPolyAdSDK, so the SDK has them from its first event.
        UPSDK.UPRewardDidOpenCallback = new System.Action<string, string>(actionForSdkRewardDidOpen);
        UPSDK.UPRewardDidCloseCallback = new System.Action<string, string>(actionForSdkRewardDidClose);
        UPSDK.UPRewardDidGivenCallback = new System.Action<string, string>(actionForSdkRewardDidGiven);

        UPSDK.initPolyAdSDK(0);
    }

    /// <summary>
    /// Opening and closing a video do nothing here. Only a granted reward reaches OnAdEnd, so a
    /// video closed early pays nothing.
    /// </summary>
    void actionForSdkRewardDidOpen(string placeId, string msg)
    {
    }
    void actionForSdkRewardDidClose(string placeId, string msg)
    {
    }
    void actionForSdkRewardDidGiven(string placeId, string msg)
    {
        // Each show's handlers get its reward once: they are cleared before they run.
        System.Action onAdEnd = OnAdEnd;
        OnAdEnd = null;
        if (onAdEnd != null)
        {
            onAdEnd();
        }
    }

    public bool IsVideoReady()
    {
        return UPSDK.isRewardReady();
    }
    /// <summary>
    /// 展示广告
    /// </summary>
    /// <param name="type"></param>
    public void ShowVideo(AdType type)
    {
        // The analytics event is sent before the ad is shown, so it counts requests whether or not
        // the video plays.
        SetAdjust(type);
        UPSDK.showRewardAd("videoadsGP");
    }
    /// <summary>
    /// adjust统计
    /// </summary>
    /// <param name="type"></param>
    void SetAdjust(AdType type)
    {
        // Each listed ad type sends its own Adjust event; none and any other type send nothing.
        switch (type)
        {
            case AdType.none:
                break;
            case AdType.doubleAward:
                Adjust.trackEvent(new AdjustEvent("82j8zo"));
                break;
            case AdType.freeDimond:
                Adjust.trackEvent(new AdjustEvent("yxkskm"));
                break;
            case AdType.Revive:
                Adjust.trackEvent(new AdjustEvent("rto17w"));
                break;
            case AdType.ShopBox:
                Adjust.trackEvent(new AdjustEvent("5i8oyu"));
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// 插屏判断
    /// </summary>
    /// <returns></returns>
    public bool IsIntersitialAdReady()
    {
        return UPSDK.isInterstitialReady("innsertadsGP");
    }
    /// <summary>
    /// 展示插屏
    /// </summary>
    public void showIntersitialAd()
    {
        // The interstitial is counted before it is shown, whatever the SDK then does.
        Adjust.trackEvent(new AdjustEvent("p36rnu"));
        UPSDK.showIntersitialAd("innsertadsGP");
    }
}
