/*
 * Tracks which conversation mask is shown and lays the masks out. Each Show or Hide method sets
 * the shared State and toggles one mask object, and CheckThrowMask answers from State alone.
 * ShowGuideMask cuts a window around a numbered child panel by stretching nine panels in a 3×3
 * grid over the container, in normalized units. The static me points at the last instance whose
 * Awake ran.
 */
using UnityEngine;
using DG.Tweening;

public class ConversationMask : MonoBehaviour {
    public E_ConversationState State = E_ConversationState.hide;

    public static ConversationMask me;

    public GameObject FullScreenMask;
    public GameObject TransparentMask;
    public GameObject GuideMask;
    private GameObject TargetPanel;
    public RectTransform TargetContainer;

    public RectTransform BlackPanel1;
    public RectTransform BlackPanel2;
    public RectTransform BlackPanel3;
    public RectTransform BlackPanel4;
    public RectTransform BlackPanel5;
    public RectTransform BlackPanel6;
    public RectTransform BlackPanel7;
    public RectTransform BlackPanel8;
    public RectTransform BlackPanel9;

    private Vector2 lefttop;
    private Vector2 leftbottom;
    private Vector2 righttop;
    private Vector2 rightbottom;

    /// <summary>
    /// Reference width for a 1080×1920 portrait layout. Screens as tall as 16:9 or taller keep
    /// 1080. Wider ones scale 1920 by width/height with integer division, so 1536×2048 gives
    /// 1920*1536/2048 = 1440.
    /// </summary>
    public float Width
    {
        get
        {
            float per = 16.0f / 9f;
            if (Screen.height / (float)Screen.width >= per)
            {
                return 1080f;
            }
            return 1920 * Screen.width / Screen.height;
        }
    }

    /// <summary>
    /// Reference height: screens at 16:9 or wider keep 1920. Taller ones use 1080*height/width
    /// computed in integers, then scaled by 0.965 when IsIphoneX, so 1125×2436 gives 2338 and then
    /// 2256.17.
    /// </summary>
    public float Height
    {
        get
        {
            float per = 16.0f / 9f;
            if (Screen.height / (float)Screen.width <= per)
            {
                return 1920f;
            }
            return 1080 * Screen.height / Screen.width * (GUtil.IsIphoneX() ? 0.965f : 1f);
        }
    }

    void Awake()
    {
        me = this;
    }
    void Start()
    {

    }

    /// <summary>
    /// The result depends only on State: true for fullscreen and hide, false for guidemask,
    /// transparent and any other value.
    /// </summary>
    public bool CheckThrowMask(Vector3 mousePosition)
    {
        bool result = false;
        switch (State)
        {
            case E_ConversationState.fullscreen:
                result = true;
                break;
            case E_ConversationState.guidemask:
                return false;
            case E_ConversationState.transparent:
                break;
            case E_ConversationState.hide:
                result = true;
                break;
            default:
                break;
        }
        return result;
    }

    public void ShowTransparentMask()
    {
        State = E_ConversationState.transparent;
        TransparentMask.SetActive(true);
    }
    public void HideTransparentMask()
    {
        State = E_ConversationState.hide;
        TransparentMask.SetActive(false);
    }
    public void ShowFullScreenMask()
    {
        State = E_ConversationState.fullscreen;
        FullScreenMask.SetActive(true);
    }
    public void HideFullScreenMask()
    {
        State = E_ConversationState.hide;
        FullScreenMask.SetActive(false);
    }
    public void HideGuideMask()
    {
        State = E_ConversationState.hide;
        GuideMask.SetActive(false);
    }

    public void ShowGuideMask(int tarpanel)
    {
        State = E_ConversationState.guidemask;

        GuideMask.SetActive(true);

        TargetPanel = GUtil.FindGameObjectInChildren("TargetPanel" + tarpanel.ToString(), this.transform);
        var panel = TargetPanel.GetComponent<TargetPanel>();
        var rect = TargetPanel.GetComponent<RectTransform>();
        // Activating the panel before reading its offsets lets TargetPanel.OnEnable first move it
        // onto its target, so the corners below use that position.
        rect.gameObject.SetActive(true);

        // Corners are in container-normalized units: offset pixels divided by the container size,
        // added to anchorMax, which matches the rect's edges when anchorMin equals anchorMax. For
        // example, anchor (0.5, 0.5) with offsets of ±100 by ±50 in a 1080×1920 container gives x
        // from 0.407 to 0.593 and y from 0.474 to 0.526.
        lefttop = new Vector2(GetPercentX(rect.offsetMin.x) + rect.anchorMax.x, GetPercentY(rect.offsetMax.y) + rect.anchorMax.y);
        leftbottom = new Vector2(GetPercentX(rect.offsetMin.x) + rect.anchorMax.x, GetPercentY(rect.offsetMin.y) + rect.anchorMax.y);
        righttop = new Vector2(GetPercentX(rect.offsetMax.x) + rect.anchorMax.x, GetPercentY(rect.offsetMax.y) + rect.anchorMax.y);
        rightbottom = new Vector2(GetPercentX(rect.offsetMax.x) + rect.anchorMax.x, GetPercentY(rect.offsetMin.y) + rect.anchorMax.y);

        // Zero offsets make each panel fill exactly its anchor box. Panels 1-3 cover the band
        // above the target, 4 and 5 its left and right sides, 6-8 the band below, and 9 the target
        // itself.
        BlackPanel1.anchorMin = new Vector2(0, lefttop.y);
        BlackPanel1.anchorMax = new Vector2(lefttop.x, 1);
        BlackPanel1.offsetMin = Vector2.zero;
        BlackPanel1.offsetMax = Vector2.zero;

        BlackPanel2.anchorMin = new Vector2(lefttop.x, lefttop.y);
        BlackPanel2.anchorMax = new Vector2(righttop.x, 1);
        BlackPanel2.offsetMin = Vector2.zero;
        BlackPanel2.offsetMax = Vector2.zero;

        BlackPanel3.anchorMin = new Vector2(righttop.x, righttop.y);
        BlackPanel3.anchorMax = new Vector2(1, 1);
        BlackPanel3.offsetMin = Vector2.zero;
        BlackPanel3.offsetMax = Vector2.zero;

        BlackPanel4.anchorMin = new Vector2(0, leftbottom.y);
        BlackPanel4.anchorMax = new Vector2(lefttop.x, lefttop.y);
        BlackPanel4.offsetMin = Vector2.zero;
        BlackPanel4.offsetMax = Vector2.zero;

        BlackPanel5.anchorMin = new Vector2(rightbottom.x, rightbottom.y);
        BlackPanel5.anchorMax = new Vector2(1, lefttop.y);
        BlackPanel5.offsetMin = Vector2.zero;
        BlackPanel5.offsetMax = Vector2.zero;

        BlackPanel6.anchorMin = new Vector2(0, 0);
        BlackPanel6.anchorMax = new Vector2(leftbottom.x, leftbottom.y);
        BlackPanel6.offsetMin = Vector2.zero;
        BlackPanel6.offsetMax = Vector2.zero;

        BlackPanel7.anchorMin = new Vector2(leftbottom.x, 0);
        BlackPanel7.anchorMax = new Vector2(rightbottom.x, leftbottom.y);
        BlackPanel7.offsetMin = Vector2.zero;
        BlackPanel7.offsetMax = Vector2.zero;

        BlackPanel8.anchorMin = new Vector2(rightbottom.x, 0);
        BlackPanel8.anchorMax = new Vector2(1, leftbottom.y);
        BlackPanel8.offsetMin = Vector2.zero;
        BlackPanel8.offsetMax = Vector2.zero;

        BlackPanel9.anchorMin = new Vector2(leftbottom.x, leftbottom.y);
        BlackPanel9.anchorMax = new Vector2(righttop.x, righttop.y);
        BlackPanel9.offsetMin = Vector2.zero;
        BlackPanel9.offsetMax = Vector2.zero;

    }

    /// <summary>
    /// Converts a pixel offset to a fraction of TargetContainer's width, so 100 in a 1080-wide
    /// container gives about 0.093; a zero-width container yields infinity or NaN.
    /// </summary>
    private float GetPercentX(float pixel)
    {
        var p = (float)pixel / (float)TargetContainer.rect.width;
        return p;
    }

    private float GetPercentY(float pixel)
    {
        var p = (float)pixel / (float)TargetContainer.rect.height;
        return p;


    }
    /// <summary>
    /// Hides every mask and leaves State at hide. The object check skips deactivation when no guide
    /// panel has been set yet or it has been destroyed.
    /// </summary>
    public void HidePanel()
    {
        HideFullScreenMask();
        HideGuideMask();
        HideTransparentMask();
        if (TargetPanel)
        {
            TargetPanel.SetActive(false);
        }
    }



}
