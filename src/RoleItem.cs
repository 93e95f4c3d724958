/*
 * Drives one selectable character in the tavern scroll list and the shared controls on
 * Startup.me.UI_Tavern. An item becomes the current role in two cases: when it is enabled while it
 * is the player's selected actor, or on any frame where its world x lies within 1.5 of -15.8.
 * Selection sets UI_Tavern.CurrentRoleId, updates the role images and detail panel through
 * RoleClick and ShowCurrentSelectRoleInfo, moves the shared select frame onto this item and sets
 * the shared Lock, Choose and Chuzhan buttons.
 */
using UnityEngine;
using UnityEngine.UI;

public class RoleItem : MonoBehaviour
{
    public int Roleid = 1;
    /// <summary>
    /// Stops OnClick from repeating while the item stays in the selection zone. Update clears it
    /// when the item leaves the zone, and OnEnable clears it on every enable.
    /// </summary>
    private bool isClick = false;

    void OnEnable()
    {
        isClick = false;

        if (Roleid == PlayerDataInfo.me.SelectActorId)
        {
            Startup.me.UI_Tavern.CurrentRoleId = Roleid;
            SetUIPos(Roleid);
            OnClick();
            ShowSelectedIcon();
            InitBtnInfo();
        }
    }

    private void SetUIPos(int RoleId)
    {
        // Jumps the scroll content to the role's stored x at once, with no tween: 1 uses
        // GirlUIPos, 2 ManUIPos, 3 RobotUIPos and 4 DrugUIPos. Any other id leaves the content
        // where it is.
        switch (RoleId)
        {
            case 1:
                Startup.me.UI_Tavern.ScrollContent.anchoredPosition = new Vector2(Startup.me.UI_Tavern.GirlUIPos,0f);
                break;
            case 2:
                Startup.me.UI_Tavern.ScrollContent.anchoredPosition = new Vector2(Startup.me.UI_Tavern.ManUIPos, 0f);
                break;
            case 3:
                Startup.me.UI_Tavern.ScrollContent.anchoredPosition = new Vector2(Startup.me.UI_Tavern.RobotUIPos, 0f);
                break;
            case 4:
                Startup.me.UI_Tavern.ScrollContent.anchoredPosition = new Vector2(Startup.me.UI_Tavern.DrugUIPos, 0f);
                break;
            default:
                break;
        }
    }

	void Start () {	
	}
	
	// Update is called once per frame
	void Update () {
        // Only x is compared, because y is zeroed on both sides. Example: x = -14.5 gives a
        // distance of 1.3, so this item is selected; x = -17.5 gives 1.7, so isClick is reset.
        // InitBtnInfo runs on every frame in range, but OnClick does its work only on the first.
        if (Vector2.Distance(new Vector2(this.transform.position.x, 0), new Vector2(-15.8f, 0)) < 1.5f)
        {
            Startup.me.UI_Tavern.CurrentRoleId = Roleid;
            InitBtnInfo();
            OnClick();
        }
        else
        {
            isClick = false;
        }
    }

    public void OnClick()
    {
        if (isClick)
        {
            return;
        }
        isClick = true;
        Startup.me.UI_Tavern.RoleClick(Roleid);
        Startup.me.UI_Tavern.ShowCurrentSelectRoleInfo(Roleid);
        ShowSelectFrame();
    }

    public void ShowSelectFrame()
    {
        Startup.me.UI_Tavern.RoleSelectFrame.SetParent(this.transform);
        Startup.me.UI_Tavern.RoleSelectFrame.anchoredPosition = new Vector2(0,0);
        // Making it the first sibling draws the frame behind the item's other children.
        Startup.me.UI_Tavern.RoleSelectFrame.SetAsFirstSibling();
    }

    public void ShowSelectedIcon()
    {
        Startup.me.UI_Tavern.RoleSelectedIcon.SetParent(this.transform);
        Startup.me.UI_Tavern.RoleSelectedIcon.anchoredPosition = new Vector2(-123f,212f);
        Startup.me.UI_Tavern.RoleSelectedIcon.gameObject.SetActive(true);
    }

    public void InitBtnInfo()
    {
        // The three checks run in order and the last match wins. An unowned role shows Lock, an
        // owned one shows Choose, and the selected actor always ends on Chuzhan. These buttons are
        // shared on UI_Tavern, so the item that called last decides their state.
        if(Datapool.me.GetRoleHave(Roleid) == false)
        {
            SetBtnState(true, false, false);
        }

        if(Datapool.me.GetRoleHave(Roleid) == true)
        {
            SetBtnState(false, true, false);
        }
        
        if(Roleid == PlayerDataInfo.me.SelectActorId)
        {
            SetBtnState(false, false, true);
        }
    }

    private void SetBtnState(bool BtnLock, bool BtnChoose, bool BtnChuzhan)
    {
        Startup.me.UI_Tavern.Btn_Lock.SetActive(BtnLock);
        Startup.me.UI_Tavern.Btn_Choose.SetActive(BtnChoose);
        Startup.me.UI_Tavern.Btn_Chuzhan.SetActive(BtnChuzhan);
    }
}
