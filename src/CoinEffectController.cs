/*
 * Shows a coin or diamond group of effect objects for 1.8 seconds, and builds those groups from
 * prefabs loaded through Resources. ShowCoinEffect turns on this object and one group, then
 * HideEffect turns them all off. Because each group is turned off and on again, children with
 * OnEnable logic, such as CoinEffect, replay it on each show.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class CoinEffectController : MonoBehaviour
{
    public Transform CoinParent;
    public Transform DimondParent;

    void Start()
    {

    }

    /// <summary>
    /// 1.0:金币组1 2.0:钻石组1
    /// </summary>
    public void ShowCoinEffect(int coinType)
    {
        gameObject.SetActive(true);
        // Any other coinType activates only this object, which is hidden again after the delay.
        switch (coinType)
        {
            case 1:
                CoinParent.gameObject.SetActive(true);
                break;
            case 2:
                DimondParent.gameObject.SetActive(true);
                break;
        }
        Invoke("HideEffect", 1.8f);
    }
    void HideEffect()
    {
        this.gameObject.SetActive(false);
        CoinParent.gameObject.SetActive(false);
        DimondParent.gameObject.SetActive(false);
    }

    public void CreateCoin()
    {
        GameObject coins = Resources.Load<GameObject>("effect/CoinEffect");
        for (int i = 0; i < 10; i++)
        {
            GameObject t_obj = Instantiate(coins);
            // SetParent keeps the world transform, so anchor and scale are reset to the parent's
            // origin and unit size afterwards; each call adds ten more objects.
            t_obj.transform.SetParent(CoinParent);
            t_obj.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, 0);
            t_obj.GetComponent<RectTransform>().localScale = new Vector3(1, 1, 1);
            t_obj.SetActive(true);

        }
    }

    public void CreateDimond()
    {
        GameObject dimonds = Resources.Load<GameObject>("effect/dimondffect");
        for (int i = 0; i < 10; i++)
        {
            GameObject t_obj = Instantiate(dimonds);
            t_obj.transform.SetParent(DimondParent);
            t_obj.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, 0);
            t_obj.GetComponent<RectTransform>().localScale = new Vector3(1, 1, 1);
            t_obj.SetActive(true);

        }
    }
}
