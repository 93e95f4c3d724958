/*
 * Shows the result panel for a box award each time it is enabled: the award Number selects one
 * background, shadow and label to show, and every label gets the award count as text.
 */
using DG.Tweening;
using EasyExcelGenerated;
using UnityEngine;
using UnityEngine.UI;

public class UI_Coin2New : MonoBehaviour
{
    public GameObject[] bglist;
    public GameObject[] Linelist;
    public GameObject[] ShadowList;

    void Start()
    {

    }

    void Update()
    {

    }

    public void Close()
    {
        gameObject.SetActive(false);
    }

    private void Init()
    {
        // Numbers 1, 2 and 5 map to slots 1 to 3; any other Number keeps slot 3, so 10 also shows
        // the third set.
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
        for (int i = 0; i < bglist.Length; i++)
        {
            // Slot 2 (Number 2) shows index 1 and hides the rest; an array shorter than the slot
            // shows nothing.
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
            // Text is written even into labels that are about to be hidden.
            Linelist[i].GetComponentInChildren<Text>().text = "齿轮×" + Datapool.me.BoxAward.Number.ToString();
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
}
