/*
 * Fills a box-award result panel each time it is enabled, choosing one of three visual variants
 * from the award Number and writing the count into the labels with its own text prefix.
 */
using DG.Tweening;
using EasyExcelGenerated;
using UnityEngine;
using UnityEngine.UI;

public class UI_Coin3New : MonoBehaviour
{
    public GameObject[] bglist;
    public GameObject[] Linelist;
    public GameObject[] ShadowList;
    void Start()
    {

    }

    private void Init()
    {
        // Default slot is 3; Number 1 gives slot 1, 2 gives slot 2, 5 gives slot 3, and any
        // unlisted Number such as 20 also lands on slot 3.
        int Type = 3;
        switch (Datapool.me.BoxAward.Number)
        {
            case 1:
                Type = 1;
                break;
            case 2:
                Type = 2;
                break;
            case 5:
                Type = 3;
                break;
            default:
                break;
        }
        // Array index is slot minus one, so exactly one entry per array is active when the array
        // has at least that many elements.
        for (int i = 0; i < bglist.Length; i++)
        {
            if (Type - 1 == i)
            {
                bglist[i].SetActive(true);
            }
            else
            {
                bglist[i].SetActive(false);
            }
        }

        for (int i = 0; i < ShadowList.Length; i++)
        {
            if (Type - 1 == i)
            {
                ShadowList[i].SetActive(true);
            }
            else
            {
                ShadowList[i].SetActive(false);
            }
        }

        for (int i = 0; i < Linelist.Length; i++)
        {
            // Every label's text is set, including the ones then deactivated.
            Linelist[i].GetComponentInChildren<Text>().text = "筹码×" + Datapool.me.BoxAward.Number.ToString();
            if (Type - 1 == i)
            {
                Linelist[i].SetActive(true);
            }
            else
            {
                Linelist[i].SetActive(false);
            }
        }
    }

    private void OnEnable()
    {
        Init();
    }
    void Update()
    {

    }

    public void Close()
    {
        gameObject.SetActive(false);
    }
}
