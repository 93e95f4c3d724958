/*
 * Plays one flying-coin burst each time its object is enabled. It sets the coin to a random scale
 * and tweens its own anchor to a random point. It then shrinks and fades the coin and starts the
 * Animator effect. OnDisable puts the object back at the origin with the coin visible, so the next
 * enable starts again from the centre.
 */
using DG.Tweening;
using System;
using UnityEngine;
using UnityEngine.UI;

public class CoinEffect : MonoBehaviour
{
    public Animator anim;
    public Image Coin;
    Tweener tweener;
    /// <summary>
    /// Bounds of the random target anchor position: x within ±550, y within ±950.
    /// </summary>
    float LeftMaxPos = -550;
    float RightMaxPos = 550;
    float TopMaxPos = 950;
    float BottomMaxPos = -950;

    public float TimeMin = 0.3f;
    public float TimeMax = 0.8f;

    public float ScaleMin = 1;
    public float ScaleMax = 2;

    void Start()
    {

    }

    private void OnEnable()
    {
        float posX = GUtil.Range(LeftMaxPos, RightMaxPos);
        float posY = GUtil.Range(BottomMaxPos, TopMaxPos);
        float Scale = GUtil.Range(ScaleMin, ScaleMax);
        Coin.GetComponent<RectTransform>().localScale = new Vector3(Scale, Scale, Scale);

        Vector2 target = new Vector2(posX, posY);
        float time = GUtil.Range(TimeMin, TimeMax);
        GetComponent<RectTransform>().DOAnchorPos(target, time).SetEase(Ease.OutCirc).OnComplete(StartToSmall);

    }

    void StartToSmall()
    {
        Coin.GetComponent<RectTransform>().DOScale(new Vector3(0, 0, 0), 0.15f).OnComplete(OnToSmallComplete);
        // The fade starts 0.075 s in, halfway through the 0.15 s shrink.
        Invoke("FadeCoin", 0.075f);
    }

    void FadeCoin()
    {
        Coin.DOFade(0, 0.15f);
    }

    void OnToSmallComplete()
    {
        Coin.gameObject.SetActive(false);
        // Restores full alpha on the now hidden coin so it is opaque again when OnDisable
        // reactivates it.
        Coin.DOFade(1, 0.1f);
        anim.gameObject.SetActive(true);
        anim.SetTrigger("playeffect");
    }

    private void OnDisable()
    {

        GetComponent<RectTransform>().anchoredPosition = new Vector2(0, 0);
        Coin.gameObject.SetActive(true);
    }
}
