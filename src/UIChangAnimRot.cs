/*
 * Drives a screen-transition mask: DisPlayMask places it and enables it, which starts a rotation
 * tween in OnEnable, then fires the animator's close trigger. AnimStarCloseEvent runs Startup's
 * pending callback and rotates the mask back, and AnimEndEvent hides it.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class UIChangAnimRot : MonoBehaviour
{
    public float TargetRot = 180;
    public float RotTime = 0.5f;
    public Animator anim;

    DG.Tweening.Tweener tweener;
    void Start()
    {


    }

    public void DisPlayMask(Vector3 pos)
    {
        transform.position = pos;
        gameObject.SetActive(true);
        anim.SetTrigger("close");

    }

    public void AnimStarCloseEvent()
    {
        if (Startup.me.UIChangeMaskCallBack!=null)
        {
            Startup.me.UIChangeMaskCallBack();
        }
        transform.DOLocalRotate(new Vector3(0, 180, 0), RotTime, DG.Tweening.RotateMode.FastBeyond360);

    }

    public void AnimEndEvent()
    {
        gameObject.SetActive(false);
    }




    void OnEnable()
    {
        // Runs on every activation, so each DisPlayMask call restarts this spin over RotTime.
        tweener = transform.DOLocalRotate(new Vector3(0, 180, TargetRot), RotTime, DG.Tweening.RotateMode.FastBeyond360); ;
    }
}
