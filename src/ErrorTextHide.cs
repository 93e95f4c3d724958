/*
 * Times the removal of one error message: AutoHide removes the message from Startup.me.ErrorInfo
 * by this object's name after 2 s, then deactivates the object after 3 s.
 */
using UnityEngine;
using DG.Tweening;

public class ErrorTextHide : MonoBehaviour
{
    private Tween tweener;

    // Use this for initialization
    private void Start()
    {
    }

    public void AutoHide()
    {
        // Invoke looks the methods up by name, so renaming DoHide or HideSelf stops them from
        // running.
        Invoke("DoHide", 2);
        Invoke("HideSelf", 3);
    }

    private void DoHide()
    {
        Startup.me.ErrorInfo.DeleteTextInList(this.gameObject.name);
    }

    private void HideSelf()
    {
        this.gameObject.SetActive(false);
        // Moves the deactivated text to y = -1140 over 0.05 s with DOTween.
        tweener = this.gameObject.GetComponent<RectTransform>().DOAnchorPosY(-1140, 0.05f);
    }
}
