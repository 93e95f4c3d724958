/*
 * Animates a floating hit number. On Start it makes every character opaque at unit scale and
 * scales the text toward endSize over Time1. It then raises the text 0.5 units over Time2 and
 * fades the characters out. An AutoDestory component added in Awake removes the object after Time1
 * + Time2.
 */
using UnityEngine;
using DG.Tweening;

public class HitFont : MonoBehaviour
{
    public float Time1 = 0.05f;
    public float Time2 = 1;
    public float Time3 = 0.5f;

    private ImageFont font;

    Color tempColor;
    public float startSize = 1;
    public float endSize = 0.5f;
    public void Awake()
    {
        font = GetComponent<ImageFont>();

        gameObject.AddComponent<AutoDestory>().delayTime = Time1 + Time2;

    }

    void Start()
    {
        for (int i = 0; i < font.CharList.Count; i++)
        {
            tempColor = font.CharList[i].color;
            tempColor.a = 1;
            font.CharList[i].color = tempColor;
            font.CharList[i].transform.localScale = new Vector3(1, 1, 1);
        }
        transform.DOScale(endSize, Time1);
        transform.localScale = new Vector3(startSize, startSize, startSize);
        Invoke("Pop", Time1);
        // Fading starts Time3 seconds before the rise ends; with the defaults that is 0.05 + (1 -
        // 0.5) = 0.55 s after Start.
        Invoke("fade", Time1 + (Time2 - Time3));
    }

    private void fade()
    {
        for (int i = 0; i < font.CharList.Count; i++)
        {
            font.CharList[i].DOFade(0, Time2);
        }
    }

    private void Pop()
    {
        transform.DOLocalMoveY(transform.position.y + 0.5f, Time2);
    }
    void Update()
    {

    }

    void OnDestory()
    {
    }
}
