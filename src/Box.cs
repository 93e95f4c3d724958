/*
 * Plays a timed box-opening sequence: Open hides the tap prompt and shakes the box, DoOpen starts
 * the open animation, and OnOpen grants the shop reward and schedules Hide, landing about 1, 1.66
 * and 2.66 seconds after Open.
 */
using DG.Tweening;
using EasyExcelGenerated;
using UnityEngine;
using UnityEngine.UI;

public class Box : MonoBehaviour
{
    public GameObject Tap;
    public Animator anim;

    public ShakeAction shake;

    private void Awake()
    {
    }

    void Start()
    {

    }



    private void OnEnable()
    {
        Tap.SetActive(true);
    }

    private void OnDestroy()
    {
        CancelInvoke();
    }

    public void Open()
    {
        Tap.SetActive(false);
        // Invoke looks up methods by their name string, so renaming DoOpen, OnOpen or Hide breaks
        // the chain.
        Invoke("DoOpen", 1);
        shake.Shake(0.6f);
    }

    public void DoOpen()
    {
        anim.SetTrigger("open");
        Invoke("OnOpen", 0.66f);

    }

    public void OnOpen()
    {
        Invoke("Hide", 1);
        // Only box counts 5 and 10 grant a reward; any other count just lets the box hide.
        switch (Startup.me.UI_Shop.BoxCountType)
        {
            case 5:
                Startup.me.UI_Shop.Ad5BoxClick();
                break;
            case 10:
                Startup.me.UI_Shop.Ad10BoxClick();
                break;
            default:
                break;
        }
    }

    public void Hide()
    {
        gameObject.SetActive(false);
    }

    public void OnDisable()
    {
        anim.SetTrigger("idle");
    }





    void Update()
    {

    }
}
