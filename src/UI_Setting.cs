/*
 * Drives the settings page. Each time the page is enabled, Init rebuilds labels and on/off buttons
 * for vibration, sound and reversed controls from Datapool, and reapplies the volume. Each toggle
 * flips its Datapool value and updates its own label and buttons. Btn_Back fades a shared mask in,
 * then UIChangeEnd fades it out, shows the prepare screen and hides this page. Label text comes
 * from GUtil.GetLanguageString by numeric id.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class UI_Setting : MonoBehaviour {

    public Text Txt_Sound;
    public Text Txt_Taptic;
    public Text Txt_RecordType;
    public Text Txt_Reversal;
    public GameObject Btn_SoundOn;
    public GameObject Btn_SoundOff;
    public GameObject Btn_TapticOn;
    public GameObject Btn_TapticOff;
    public GameObject Btn_ReplayKit;
    public GameObject Btn_EveryPlay;
    public Animation anim;
    public AnimationClip PageIn,PageOut;
    Tween tweener;

    // Use this for initialization
    void Start () {
	}

    void OnEnable()
    {
        Init();
    }

    public void Btn_Back()
    {
        Startup.me.UIChangeMask.gameObject.SetActive(true);
        // The page swap waits for the mask to be fully opaque, so the switch happens out of sight.
        Startup.me.UIChangeMask.DOFade(1, Startup.me.UIChangeMaskFadeTime).OnComplete(UIChangeEnd);
    }

    void UIChangeEnd()
    {
        // The fade-out is started before the page disables itself. The mask is deactivated only
        // when that tween completes.
        Startup.me.UIChangeMask.DOFade(0, Startup.me.UIChangeMaskFadeTime).OnComplete(()=> { Startup.me.UIChangeMask.gameObject.SetActive(false); });

        Startup.me.UI_Prepare.SetActive(true);
        // The close handler is optional; the null check skips it when none is set.
        if (MainPageBuildingClick.CloseOneLevelPage != null)
        {
            MainPageBuildingClick.CloseOneLevelPage();
        }
        // Turns the 2D raycaster back on for the screen being returned to.
        Startup.me.Physics2DRaycaster.enabled = true;
        this.gameObject.SetActive(false);
    }

    public void ChangeLanguage()
    {
        // Cycles 1 and 2: 2 wraps to 1, and any other value, 0 included, goes up by one. Init then
        // refreshes the labels in the new language.
        if (Datapool.me.Language == 2)
        {
            Datapool.me.Language = 1;
        }
        else
        {
            Datapool.me.Language++;
        }
        Init();
    }

    void HideSelf()
    {
        this.gameObject.SetActive(false);
    }

    /// <summary>
    /// 设置声音开关
    /// </summary>

    public void SoundSetting()
    {
        if (Datapool.me.SoundSwitch == 1)
        {
            Txt_Sound.text = GUtil.GetLanguageString(12);
            Datapool.me.SoundSwitch = 0;
            SoundOff();
            // Volume follows the switch, 0 off and 1 on, and OnVolumeChange then pushes it to the
            // sound manager.
            Datapool.me.Volume = 0;
        }
        else
        {
            Txt_Sound.text = GUtil.GetLanguageString(13);
            Datapool.me.SoundSwitch = 1;
            SoundOn();
            Datapool.me.Volume = 1;
        }

        SoundManager.Me.OnVolumeChange();
        // Of these toggles, only sound writes the preferences out at once.
        Pref3.Flush();
    }

    /// <summary>
    /// 设置震动开关
    /// </summary>

    public void TapticSetting()
    {
        // Flips vibration between 0 and 1 and shows the matching button, with label id 950 for on
        // and 951 for off.
        if (Datapool.me.TapTicSwitch == 0)
        {
            Txt_Taptic.text = GUtil.GetLanguageString(950);
            Datapool.me.TapTicSwitch = 1;
            Btn_TapticOn.SetActive(true);
            Btn_TapticOff.SetActive(false);
        }
        else
        {
            Datapool.me.TapTicSwitch = 0;
            Txt_Taptic.text = GUtil.GetLanguageString(951);
            Btn_TapticOn.SetActive(false);
            Btn_TapticOff.SetActive(true);
        }
    }
    public void RecordSetting()
    {
        // Flips IsEveryPlay. The button shown is the one for the mode not in use: ReplayKit mode
        // shows Btn_EveryPlay.
        if (Datapool.me.IsEveryPlay == 1)
        {
            Txt_RecordType.text = "录像保存到相册";
            Datapool.me.IsEveryPlay = 0;

            ReplayKitRecording();
        }
        else
        {
            Txt_RecordType.text = "录像保存到EveryPlay";
            Datapool.me.IsEveryPlay = 1;
            EveryPlayRecording();
        }
    }
    public void OpenExchange()
    {
    }
    /// <summary>
    ///评论游戏
    /// </summary>
    public void RateGame()
    {
        Application.OpenURL(string.Format("itms-apps://itunes.apple.com/app/idYOUR_APP_ID"));
    }
    /// <summary>
    /// 反转操作
    /// </summary>
    public void ReversalControll()
    {
        // Flips Reversal between 0 and 1, labelled by id 16 for 1 and id 17 for 0. Init uses the
        // same mapping.
        if (Datapool.me.Reversal == 0)
        {
            Datapool.me.Reversal = 1;

            Txt_Reversal.text = GUtil.GetLanguageString(16);
        }
        else
        {
            Datapool.me.Reversal = 0;
            Txt_Reversal.text = GUtil.GetLanguageString(17);
        }
    }

    /// <summary>
    /// 观看视频
    /// </summary>
    public void WatchVideo()
    {
        // Requests a rewarded video under the freeDimond ad type, which selects the analytics
        // event.
        Startup.me.PlayVideo((int)AdType.freeDimond);
    }

    /// <summary>
    /// 初始化显示
    /// </summary>

    void Init()
    {
        // Init covers vibration, sound and reversal but not the recording label, which keeps its
        // scene text until RecordSetting runs.
        if (Datapool.me.TapTicSwitch == 0)
        {
            Txt_Taptic.text = GUtil.GetLanguageString(951);
            Btn_TapticOn.SetActive(false);
            Btn_TapticOff.SetActive(true);
        }
        else
        {
            Txt_Taptic.text = GUtil.GetLanguageString(950);
            Btn_TapticOn.SetActive(true);
            Btn_TapticOff.SetActive(false);
        }


        // Reapplies volume from the stored switch, so reopening the page puts the sound manager
        // back in step with it.
        if (Datapool.me.SoundSwitch == 1)
        {
            Txt_Sound.text = GUtil.GetLanguageString(13);
            SoundOn();
            Datapool.me.Volume = 1;
        }
        else
        {
            Txt_Sound.text = GUtil.GetLanguageString(12);
            SoundOff();
            Datapool.me.Volume = 0;
        }
        SoundManager.Me.OnVolumeChange();
        if (Datapool.me.Reversal == 1)
        {
            Txt_Reversal.text = GUtil.GetLanguageString(16);
        }
        else
        {
            Txt_Reversal.text = GUtil.GetLanguageString(17);
        }
    }

    /// <summary>
    /// 声音开关ON
    /// </summary>

    void SoundOn()
    {
        Btn_SoundOn.SetActive(true);
        Btn_SoundOff.SetActive(false);
    }

    /// <summary>
    /// 声音开关OFF
    /// </summary>

    void SoundOff()
    {
        Btn_SoundOn.SetActive(false);
        Btn_SoundOff.SetActive(true);
    }

    void EveryPlayRecording()
    {
        Btn_ReplayKit.SetActive(true);
        Btn_EveryPlay.SetActive(false);
    }

    void ReplayKitRecording()
    {
        Btn_ReplayKit.SetActive(false);
        Btn_EveryPlay.SetActive(true);
    }
}
