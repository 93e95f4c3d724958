/*
 * Shows a boss warning when enabled: one coroutine fades the image in, holds it and fades it out,
 * while another pulses the mask's alpha between 0.2 and 0.5 twice and then fades it to zero, each
 * taking 2.4 seconds. Init then zeroes the image alpha and deactivates the object and the mask, so
 * the next enable starts from a transparent image.
 */
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using Spine;
using UnityEngine;
using UnityEngine.UI;

public class BossWaring : MonoBehaviour
{
    public Image img;
    public Image mask;

    private float showTime = 0.4f;
    private float holdTime = 1.6f;
    private float hideTime = 0.4f;

    private Color tempcolor;

    void Awake()
    {

    }

    public void OnEnable()
    {
        StartCoroutine(show());
        StartCoroutine(showMask());
    }

    IEnumerator showMask()
    { 
        mask.gameObject.SetActive(true);
        var color = mask.color;
        color.a = 0.2f;
        mask.color = color;
        mask.DOFade(0.5f, 0.5f);
        yield return new WaitForSeconds(0.5f);
        mask.DOFade(0.2f, 0.5f);
        yield return new WaitForSeconds(0.5f);
        mask.DOFade(0.5f, 0.5f);
        yield return new WaitForSeconds(0.5f);
        mask.DOFade(0.2f, 0.5f);
        yield return new WaitForSeconds(0.5f);
        mask.DOFade(0, 0.4f);
        yield return new WaitForSeconds(0.4f);
    }

    IEnumerator show()
    {
        img.DOFade(1f, showTime);
        // DOFade returns at once, so this wait covers the 0.4 s fade-in plus the 1.6 s hold.
        yield return new WaitForSeconds(showTime + holdTime);
        img.DOFade(0, hideTime);
        yield return new WaitForSeconds(hideTime);
        Init();
    }

    public void PlaySound()
    {
        GUtil.playSound("boss1");
    }

    void Init()
    {
        tempcolor = img.color;
        tempcolor.a = 0;
        img.color = tempcolor;
        gameObject.SetActive(false);
        mask.gameObject.SetActive(false);
    }


    void OnDestroy()
    {
        CancelInvoke();
        Init();
    }
}
