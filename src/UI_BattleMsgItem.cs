/*
 * Animates one pooled battle message, reading its timings and spacing from Startup.me.BattleMsg.
 * Init or InitWithoutIcon sets the text and icon. MoveIn places the item at its stack slot,
 * activates it, slides the background to y 0 while fading it to 0.8 alpha, then scrolls the
 * content to x 0, and schedules DoHide after StartMoveOut seconds. DoHide slides the item up and
 * fades it out, and removes it from the message list at once. Reset then restores the start layout
 * and deactivates the object, which frees it for reuse.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
public class UI_BattleMsgItem : MonoBehaviour {
    /// <summary>
    /// 消息内容
    /// </summary>
    public Text contentText;
    public Image icon;
    public RectTransform Content;
    public RectTransform BgTransform;
    public Image BgImg;
    public CanvasGroup canvasGroup;
    public RectTransform self;



    void Awake()
    {
    }



	void Start () {
	}


    /// <summary>
    /// 初始化
    /// </summary>
    /// <param name="content"></param>
    /// <param name="iconPath"></param>
    public void Init(string content, string iconPath)
    {
        contentText.text = content;
        // Resources.Load returns null when no sprite exists at iconPath, so the icon is then shown
        // with no sprite.
        icon.sprite = Resources.Load<Sprite>(iconPath);
        icon.gameObject.SetActive(true);
    }

    public void InitWithoutIcon(string content)
    {
        contentText.text = content;
        icon.gameObject.SetActive(false);
    }
    public void MoveIn(int index)
    {
        self.anchoredPosition = new Vector2(self.anchoredPosition.x, Startup.me.BattleMsg.firstMsgItemPosY - index * self.sizeDelta.y - index * Startup.me.BattleMsg.padding);
        self.gameObject.SetActive(true);

        BgTransform.DOAnchorPosY(0, Startup.me.BattleMsg.BgMoveYTime).SetEase(Ease.InOutQuad);
        BgImg.GetComponent<Image>().DOFade(0.8f, Startup.me.BattleMsg.BgMoveYTime).OnComplete(MoveContent);

        AutoHide();
    }

    //背景移动之后滚动文字
    public void MoveContent()
    {
        Content.DOAnchorPosX(0, Startup.me.BattleMsg.ContentMoveXTime).SetEase(Ease.InOutQuad);
    }

    public void AutoHide()
    {
        // Invoke finds DoHide by its string name, so renaming that method stops messages from
        // hiding.
        this.Invoke("DoHide", Startup.me.BattleMsg.StartMoveOut);
    }

    private void DoHide()
    {
        self.DOAnchorPosY(self.sizeDelta.y, Startup.me.BattleMsg.moveOutTime).SetEase(Ease.InOutQuad);
        canvasGroup.DOFade(0, Startup.me.BattleMsg.moveOutTime).OnComplete(Reset);
        // Unregistering happens at the start of the fade-out, so the other messages slide up while
        // this one is still fading.
        Startup.me.BattleMsg.DeleteMoveMsgItem(this.gameObject.name);
    }

    private void Reset()
    {
        canvasGroup.alpha = 1f;
        // With the default timings (a 10.15 s content scroll against 2.3 s before hiding), the
        // scroll is usually still running, so it is stopped before the layout is restored.
        Content.DOKill();
        self.anchoredPosition = new Vector2(0, 0);
        // Restores the start layout: the background one height above, the content one width to the
        // right, and the background image at alpha 0, so the next MoveIn animates from the same
        // place.
        BgTransform.anchoredPosition = new Vector2(0, BgTransform.sizeDelta.y);
        Content.anchoredPosition = new Vector2(Content.sizeDelta.x, 0);
        BgImg.color = new Color(BgImg.color.r, BgImg.color.g, BgImg.color.b, 0);
        this.gameObject.SetActive(false);
    }
}
