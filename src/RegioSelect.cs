/*
 * Drives the region (planet) selection screen. It tracks CurrentRegioId, shows that region's name,
 * completion percentage, lock state and page marker, and opens the section select for it. Regions
 * hold 15 levels each and unlock based on PlayerDataInfo.me.PassLevelNumber. Btn_Right and
 * Btn_Left change the id by one, ask regioRoll to animate, and refresh the display through
 * SetCurrentRegioInfo; RollToLastPlanet and QuicklyEnterRegio reach a region by repeating those
 * single steps. Opening a region copies the loaded region record's section range into
 * SectionSelect before activating it.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class RegioSelect : MonoBehaviour
{
    public RegioRoll regioRoll;
    public Transform[] PageIcon;
    public Transform CurrentPageIcon;
    public Text[] CurrentRegioName;
    public Image CurrentRegioImg;
    /// <summary>
    /// Record for CurrentRegioId, reloaded by SetCurrentRegioInfo; Btn_RegioSelect and
    /// QuicklyEnterRegio read its section range.
    /// </summary>
    public EasyExcelGenerated.region region;

    public GameObject Btn_NextArrow;
    public GameObject Btn_LastArrow;

    public RectTransform[] RegioList;

    /// <summary>
    /// One-based; RegioList and PageIcon are indexed with CurrentRegioId - 1.
    /// </summary>
    public int CurrentRegioId = 1;

    public Transform[] RegioAnim;
    public Transform[] RegioLockImgAnim;

    public AnimationClip SmallToBig;
    public AnimationClip BigToSmall;
    public Vector2 RegioImgLeftPostion;
    public Vector2 RegioImgRightPostion;

    public Button RegioSelectBtn;
    /// <summary>
    /// Set by the arrow steps so that RegioRoll's release handling skips a swipe already handled by
    /// a button; RegioRoll clears it at each gesture start.
    /// </summary>
    public bool isClisk = false;

    public Text CurrentRegioNameText;
    public Text CurrentRegioPercent;

    public GameObject NotUnLockText; 


    void Awake()
    {
    }

    // Start is called before the first frame update
    void Start()
    {
     
        
    }

    /// <summary>
    /// Refreshes the display and lock masks each time the screen is shown, so they reflect the
    /// player's progress at that moment.
    /// </summary>
    void OnEnable()
    {
        //初始化玩家的关卡数据
        SetCurrentRegioInfo();
        InitRegioLockState();
    }

    /// <summary>
    /// 启动滑动到所在星球
    /// </summary>
    public void RollToLastPlanet()
    {
        int toRegioId = PlayerDataInfo.me.LastRegioId;
        if(toRegioId != CurrentRegioId)
        {
            // Only moves forward; a saved region below the current one leaves the carousel where
            // it is.
            while (CurrentRegioId < toRegioId)
            {
                Btn_Right();
            }

        }
    }

    /// <summary>
    /// 初始化星球的解锁状态
    /// </summary>
    public void InitRegioLockState()
    {
        // Index i is region id i + 1. An unlocked region shows its image, and a locked one shows
        // the lock image and lock icon instead.
        for (int i = 0; i < RegioList.Length; i++)
        {
            //查询玩家等级是否开放该星球，开放就移除遮罩
            if (CheckRegioIsUnLock(i + 1))
            {
                RegioList[i].Find("ui_lock").gameObject.SetActive(false);
                RegioList[i].Find("RegioLockImg").gameObject.SetActive(false);
                RegioList[i].Find("RegioImg").gameObject.SetActive(true);
            }
            else
            {
                RegioList[i].Find("ui_lock").gameObject.SetActive(true);
                RegioList[i].Find("RegioLockImg").gameObject.SetActive(true);
                RegioList[i].Find("RegioImg").gameObject.SetActive(false);
            }
        }
    }

    /// <summary>
    /// 计算出当前星球的完成百分比
    /// </summary>
    public void InitRegioPercent()
    {
        int lastPassLevelNum = PlayerDataInfo.me.PassLevelNumber + 1;
        int thisRegioPassLevelNum = 0 ;

        // Example: PassLevelNumber 20 makes lastPassLevelNum 21. Region 1 gets 21 and shows 100%,
        // region 2 gets 21 - 15 = 6 and shows 40%, and region 3 gets -9 and shows 0%.
        thisRegioPassLevelNum = lastPassLevelNum - (CurrentRegioId - 1) * 15;
        if (thisRegioPassLevelNum > 15)
        {
            CurrentRegioPercent.text = "100%";
        }
        else if(thisRegioPassLevelNum > 0 && thisRegioPassLevelNum <= 15)
        {
            float currentNum = (float)thisRegioPassLevelNum / 15;
            // The cast truncates, so 1 of 15 shows 6%, not 7%.
            CurrentRegioPercent.text = ((int)(currentNum * 100)).ToString() + "%";
        }
        else if(thisRegioPassLevelNum <= 0)
        {
            CurrentRegioPercent.text = "0%";
        }
    }

    /// <summary>
    /// 选择当前星球
    /// </summary>
    public void Btn_RegioSelect()
    {
        // Sets the starting section and page before SectionSelect is activated.
        SetSectionIdAndPageNum();
        Startup.me.UI_LevelSelect.SectionSelect.StartSectionId = region.SectionStart;
        Startup.me.UI_LevelSelect.SectionSelect.EndSectionId = region.SctionEnd;
        Startup.me.UI_LevelSelect.SectionSelect.gameObject.SetActive(true);

        this.gameObject.SetActive(false);
    }

    private void SetSectionIdAndPageNum()
    {
        int currentSectionId = PlayerDataInfo.me.GetLastSectionId(CurrentRegioId);
        // 0 means there is no saved section for this region.
        if (currentSectionId == 0)
        {
            //表示玩家还没开始，初始化为此星球的起始第一个section
            Startup.me.UI_LevelSelect.SectionSelect.CurrentSectionId = region.SectionStart;
            Startup.me.UI_LevelSelect.SectionSelect.CurrentPageNum = 1;
            Startup.me.UI_LevelSelect.SectionSelect.PreSetSectionPage();
            return;
        }

        // The saved value packs section and page as section * 10 + page, so 23 gives section 2,
        // page 3.
        int SectionId = currentSectionId / 10;

        int pageNum = currentSectionId - (SectionId * 10);

        Startup.me.UI_LevelSelect.SectionSelect.CurrentSectionId = SectionId;
        Startup.me.UI_LevelSelect.SectionSelect.CurrentPageNum = pageNum;
        Startup.me.UI_LevelSelect.SectionSelect.PreSetSectionPage();

    }

    #region  Btn

    public void Btn_Right()
    {
        if (CurrentRegioId == Contant.MaxRegio)
        {
            return;
        }

        // Roll runs before the id changes, because it computes offsets from the current region.
        regioRoll.Roll(-1);
        // Tells RegioRoll that a step was already taken during this gesture.
        isClisk = true;
        Btn_LastArrow.SetActive(true);
        CurrentRegioId++;
        SetCurrentRegioInfo();
    }

    public void Btn_Left()
    {
        if (CurrentRegioId == 1)
        {
            return;
        }
        regioRoll.Roll(1);

        isClisk = true;
        Btn_NextArrow.SetActive(true);
        CurrentRegioId--;
        SetCurrentRegioInfo();
    }
    #endregion

    public void SetCurrentRegioInfo()
    {
   
        // At region 1 only the next arrow shows, and at the last region the next arrow is hidden.
        // The previous arrow is turned back on by Btn_Right, not here.
        if (CurrentRegioId == 1)
        {
            Btn_LastArrow.SetActive(false);
            Btn_NextArrow.SetActive(true);
        }
        if (CurrentRegioId >= Contant.MaxRegio)
        {
            Btn_NextArrow.SetActive(false);
        }

        // Moves the single marker under the page dot for this region and restarts its animation.
        CurrentPageIcon.SetParent(PageIcon[CurrentRegioId - 1]);
        CurrentPageIcon.localPosition = new Vector3(0, 0, 0);
        CurrentPageIcon.GetComponent<Animation>().Play();

        // Loaded before the name is set, and before callers read the region's section range.
        region = StaticDataHelper.me.GetRegionInfo(CurrentRegioId);
        Startup.me.UI_LevelSelect.SectionSelect.SetCurrentPageIcon();
        CurrentRegioNameText.text = GUtil.GetLanguageString(region.Name);
        InitRegioPercent();

        // A locked region gets a different button label, a disabled button and the not-unlocked
        // notice.
        if (CheckRegioIsUnLock(CurrentRegioId))
        {
            RegioSelectBtn.GetComponentInChildren<Text>().text = GUtil.GetLanguageString(772);
            RegioSelectBtn.interactable = true;
            NotUnLockText.SetActive(false);
        }
        else
        {
            RegioSelectBtn.GetComponentInChildren<Text>().text = GUtil.GetLanguageString(773);
            RegioSelectBtn.interactable = false;
            NotUnLockText.SetActive(true);
        }
    }

    public void SetPlantImgState()
    {
        // Places region 1 at the center and grows its image to full size over 1.3 seconds, with
        // all other regions at RegioImgRightPostion.
        RegioList[0].anchoredPosition = new Vector2(0, 0);
        RegioAnim[0].DOScale(new Vector3(1, 1, 1), 1.3f);
        for (int i = 1; i < RegioList.Length; i++)
        {
            RegioList[i].anchoredPosition = RegioImgRightPostion;
        }
    }

    public void QuicklyEnterRegio(int regioId)
    {
         // Steps one region at a time through Btn_Left or Btn_Right, each of which starts a roll
         // and refreshes the display.
         if(regioId !=CurrentRegioId)
         {
            while (CurrentRegioId > regioId)
            {
                Btn_Left();
            }
            while (CurrentRegioId < regioId)
            {
                Btn_Right();
            }
        }
        
        
        // Opens the section select with the range of the region just reached.
        Startup.me.UI_LevelSelect.SectionSelect.StartSectionId = region.SectionStart;
        Startup.me.UI_LevelSelect.SectionSelect.EndSectionId = region.SctionEnd;
        Startup.me.UI_LevelSelect.SectionSelect.gameObject.SetActive(true);

        this.gameObject.SetActive(false);
    }

    /// <summary>
    /// 根据玩家等级查询星球是否解锁
    /// </summary>
    /// <param name="regioId"></param>
    /// <returns></returns>
    private bool CheckRegioIsUnLock(int regioId)
    {
        int lastPassLevelNum = PlayerDataInfo.me.PassLevelNumber + 1;
        // Region n starts at level (n - 1) * 15 + 1. With PassLevelNumber 15, region 2 (first
        // level 16) is unlocked, because 15 + 1 >= 16.
        int regioFirstLevelNum = (regioId - 1) * 15 + 1;
        if(lastPassLevelNum >= regioFirstLevelNum)
        {
            return true;
        }
        return false;
    }

}
