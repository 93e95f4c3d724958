/*
 * Runs the tavern character page and holds the shared UI that RoleItem instances reparent and
 * toggle: the select frame, the selected icon, the role images and the Lock, Choose and Chuzhan
 * buttons. Update gives the scroll list its snap: when a drag ends far enough from where it
 * started, the content tweens to the position of CurrentRoleId. RoleClick and
 * ShowCurrentSelectRoleInfo fill the detail panel from StaticDataHelper role data. Btn_ChooseRole
 * saves the chosen actor. Btn_Back fades the shared change mask, returns to the prepare page and
 * walks the UI player out.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using EasyExcelGenerated;

public class UI_Travern : MonoBehaviour
{
    public GameObject DazhuangSign;
    public GameObject RobotSign;
    public GameObject DrugSign;
    public GameObject GirlSign;

    public Animation RoleDetailInfo;
    

    public GameObject RoleProperty;
    public GameObject RoleLockState;

    public Image RoleImg;
    public Text RoleName;
    public Text RoleStory;
    public Text UnlockText;

    public GameObject DazhuangImg;
    public GameObject RobotImg;
    public GameObject DrugImg;
    public GameObject GirlImg;
    public RectTransform RoleSelectFrame;
    public RectTransform RoleSelectedIcon;

    public Text[] PropertyName;
    public Text[] PropertyNum;

    public RoleItem[] RoleItem;

    public RectTransform ScrollContent;

    /// <summary>
    /// Scroll content x for each role, shared with RoleItem.SetUIPos. Role 1 uses GirlUIPos, 2
    /// ManUIPos, 3 RobotUIPos and 4 DrugUIPos.
    /// </summary>
    public float ManUIPos = 565f;
    public float RobotUIPos = 200f;
    public float DrugUIPos = -165f;
    public float GirlUIPos = -530f;
    //对象信息
    public int CurrentRoleId = 0;
    private roleinfo roleinfo;
    //召唤
    public GameObject Btn_Choose;
    public GameObject Btn_Lock;
    public GameObject Btn_Chuzhan;
    public GameObject ChuZhanIcon;//选中出战图片

    void Start()
    {

    }

    void Update()
    {
        if (Input.GetMouseButtonUp(0))
        {
            // Compares magnitudes, so the sign is ignored. Example: a drag from 565 to 540 differs
            // by 25 and does not snap, while 565 to 500 differs by 65 and snaps. A drag from 200
            // to -200 gives 0 and does not snap either.
            if (Mathf.Abs(Mathf.Abs(ScrollContent.anchoredPosition.x) - Mathf.Abs(LastContentPos)) > 30)
            {
                SetUIPos();
            }

            LastContentPos = 0;
        }

        // Release is handled before press within a frame, and LastContentPos is zeroed after each
        // release, so every drag is measured from its own press.
        if(Input.GetMouseButtonDown(0))
        {
            LastContentPos = ScrollContent.anchoredPosition.x;
            
        }
    }
    private float LastContentPos;
    public void SetUIPos()
    {
        // Tweens over 0.3 seconds using the same id mapping as RoleItem.SetUIPos. Any other id,
        // including the starting 0, leaves the content in place.
        switch (CurrentRoleId)
        {
            case 1:
                ScrollContent.DOAnchorPosX(GirlUIPos,0.3f);
                break;
            case 2:
                ScrollContent.DOAnchorPosX(ManUIPos, 0.3f);
                break;
            case 3:
                ScrollContent.DOAnchorPosX(RobotUIPos, 0.3f);
                break;
            case 4:
                ScrollContent.DOAnchorPosX(DrugUIPos, 0.3f);
                break;
            default:
                break;
        }

    }

    #region 召唤角色
    public void Btn_ChooseRole()
    {
        PlayerDataInfo.me.SelectActorId = CurrentRoleId;
        Pref3.Flush();
        Startup.me.CreateUIPlayer1();
        // Refreshes the newly chosen item so that Chuzhan and the selected icon appear on it.
        // OnClick returns early if that item's isClick is already set.
        for (int i = 0; i < RoleItem.Length;++i)
        {
            if (RoleItem[i].Roleid == CurrentRoleId)
            {
                RoleItem[i].InitBtnInfo();
                RoleItem[i].OnClick();
                RoleItem[i].ShowSelectedIcon();
            }
        }

        // Refreshes every item afterwards, so the previously chosen role no longer reports itself
        // as the selected actor.
        Startup.me.UI_Tavern.FlushRoleItem();
    }
    #endregion

    #region 返回按钮
    public void Btn_Back()
    {
        Startup.me.UIChangeMask.gameObject.SetActive(true);
        // OnMaskAnimCallBack runs only once the mask is fully opaque, so the page swap happens
        // behind it.
        Startup.me.UIChangeMask.DOFade(1, Startup.me.UIChangeMaskFadeTime).OnComplete(OnMaskAnimCallBack);
    }

    public void OnMaskAnimCallBack()
    {
        // After the swap, BlockClickMask stays on and blocks clicks until CompleteMove removes it
        // when the walk ends. MovePlayer is started 0.3 seconds later.
        Startup.me.UIChangeMask.DOFade(0, Startup.me.UIChangeMaskFadeTime).OnComplete(() =>
        {
            Startup.me.UIChangeMask.gameObject.SetActive(false);
        });

        //关闭当前界面
        gameObject.SetActive(false);

        //出现主ui
        Startup.me.UI_Prepare.SetActive(true);
        //底部阻挡Mask
        Startup.me.BlockClickMask.SetActive(true);
        //场景Ray
        Startup.me.Physics2DRaycaster.enabled = true;
        //关闭场景中正在开启的建筑
        if (MainPageBuildingClick.CloseOneLevelPage != null)
        {
            MainPageBuildingClick.CloseOneLevelPage();
        }

        this.Invoke("MovePlayer", 0.3f);
    }

    public void MovePlayer()
    {
        Startup.me.UIPlayer1.transform.localScale = new Vector3(1,1,1);
        Startup.me.UIPlayer1.ToRun();
        // The player runs to x -15.6 and keeps its y and z. The door trigger fires 0.1 seconds
        // after the move starts.
        Startup.me.UIPlayer1.GetComponent<MoveToTargetBySpeed>().DOMove(new Vector3(-15.6f, Startup.me.UIPlayer1.transform.position.y, Startup.me.UIPlayer1.transform.position.z),Startup.me.MainViewMove.Speed);
        Startup.me.UIPlayer1.GetComponent<MoveToTargetBySpeed>().OnComplete += CompleteMove;
        this.Invoke("CloseDoor",0.1f);
    }

    public void CloseDoor()
    {
        Startup.me.MainPageBuildingClick.RoleDoorAnim.SetTrigger("close");
    }

    public void CompleteMove()
    {
        // The handler unsubscribes itself and subscribes MainViewMove.OnStop in its place, so
        // later completions of this mover go to OnStop instead.
        Startup.me.UIPlayer1.GetComponent<MoveToTargetBySpeed>().OnComplete -= CompleteMove;
        Startup.me.UIPlayer1.GetComponent<MoveToTargetBySpeed>().OnComplete += Startup.me.MainViewMove.OnStop;
        Startup.me.UIPlayer1.ToIdle();

        Startup.me.MainViewMove.scrollRect.enabled = true;

        //去掉阻挡mask
        Startup.me.BlockClickMask.SetActive(false);
        //禁用跳转酒馆flag
        Startup.me.isGoToTavern = false;
        
    }

    #endregion

    #region public Logic

    public void RoleClick(int roleId)
    {
        // The ShowRoleSelectState arguments are ordered Girl, Dazhuang, Robot, Drug, matching ids
        // 1 to 4. Other ids leave the images unchanged but still update ChuZhanIcon.
        switch (roleId)
        {
            case 1:
                ShowRoleSelectState(true, false, false, false);
                break;
            case 2:
                ShowRoleSelectState(false, true, false, false);
                break;
            case 3:
                ShowRoleSelectState(false, false, true, false);
                break;
            case 4:
                ShowRoleSelectState(false, false, false, true);
                break;
            default:
                break;
        }

        if(roleId == PlayerDataInfo.me.SelectActorId)
        {
            ChuZhanIcon.SetActive(true);
        }
        else
        {
            ChuZhanIcon.SetActive(false);
        }
    }

    public void ShowCurrentSelectRoleInfo(int roleId)
    {
        // Clears every property slot first, because SetPropertyText fills the first empty one. The
        // detail animation replays on each call.
        ClearPropertyText();
        roleinfo = StaticDataHelper.me.GetRoleData(roleId);
        RoleName.text = GUtil.GetLanguageString(roleinfo.Name);
        RoleStory.text = GUtil.GetLanguageString(roleinfo.Desc);
        //显示已召唤属性
        if (Datapool.me.GetRoleHave(roleId) == true)
        {
            RoleLockState.SetActive(false);
            RoleProperty.SetActive(true);
            SetRoleProperty(roleinfo);
        }
        //显示未召唤提示
        else
        {
            RoleLockState.SetActive(true);
            RoleProperty.SetActive(false);
            UnlockText.text = roleinfo.UnlockLevel;
        }
        RoleDetailInfo.Play();
    }

    public void ShowRoleSelectState(bool GirlState,bool DazhuangState, bool RobotState,bool DrugState)
    {
        GirlImg.SetActive(GirlState);
        DazhuangImg.SetActive(DazhuangState);
        RobotImg.SetActive(RobotState);
        DrugImg.SetActive(DrugState);
    }

    private void ClearPropertyText()
    {
        for (int i = 0; i < PropertyName.Length; ++i)
        {
            PropertyName[i].text = "";
            PropertyNum[i].text = "";
        }
    }


    private void SetRoleProperty(roleinfo role)
    {
        // Stats equal to 0 are skipped and take no slot. Ratio stats are shown multiplied by 100
        // with a percent sign, so Attack 0.5 shows as 50%. The other stats are shown as they are.
        if(role.BaseHp != 0)
        {
            SetPropertyText(GUtil.GetLanguageString(255), role.BaseHp.ToString());
        }
        if(role.BaseSaveCover != 0)
        {
            SetPropertyText(GUtil.GetLanguageString(256), role.BaseSaveCover.ToString());
        }
        if (role.Defense != 0)
        {
            SetPropertyText(GUtil.GetLanguageString(257), (role.Defense * 100f).ToString() + "%");
        }
        if (role.Attack != 0)
        {
            SetPropertyText(GUtil.GetLanguageString(258), (role.Attack * 100f).ToString() + "%");
        }
        if (role.Critical != 0)
        {
            SetPropertyText(GUtil.GetLanguageString(259), (role.Critical * 100f).ToString() + "%");
        }
        if (role.CriticalDamage != 0)
        {
            SetPropertyText(GUtil.GetLanguageString(260),(role.CriticalDamage * 100f).ToString() + "%");
        }
        if (role.Reload != 0)
        {
            SetPropertyText(GUtil.GetLanguageString(261), (role.Reload * 100f).ToString() + "%");
        }
        if (role.SaveCoverPercent != 0)
        {
            SetPropertyText(GUtil.GetLanguageString(262), (role.SaveCoverPercent * 100f).ToString() + "%");
        }
        if (role.RecoveryPercent != 0)
        {
            SetPropertyText(GUtil.GetLanguageString(263), (role.RecoveryPercent * 100f).ToString() + "%");
        }
    }

    private void SetPropertyText(string propertyName,string propertyNum)
    {
        // Writes into the first slot whose name is empty. When there are more non-zero stats than
        // slots, the extra stats are not shown. PropertyNum must be at least as long as
        // PropertyName.
        for (int i = 0; i < PropertyName.Length; ++i)
        {
            if(PropertyName[i].text.Equals(""))
            {
                PropertyName[i].text = propertyName;
                PropertyNum[i].text = propertyNum;
                break;
            }
        }
    }
    #endregion
    //快捷入口进入战场
    public void QuicklyEnterLevle()
    {
        Startup.me.QuicklyEnterBattlefield();
        // Unlike Btn_Back, the player starts walking at once, with no mask fade and no 0.3 second
        // delay.
        MovePlayer();
        gameObject.SetActive(false);
    }

    public void FlushRoleItem()
    {
        // Calls InitBtnInfo on each item in array order.
        for (int i = 0; i < RoleItem.Length; ++i)
        {
            RoleItem[i].InitBtnInfo();
        }
    }
}
