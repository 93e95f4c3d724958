/*
 * Displays a gun won from a box: on each enable, Init treats Datapool.me.BoxAward.Number as the
 * gun id, sets its image and shows the background, shadow and label whose index is gun.Color minus
 * one.
 */
using DG.Tweening;
using EasyExcelGenerated;
using UnityEngine;
using UnityEngine.UI;

public class UI_GunNew : MonoBehaviour
{
    private gun gun;
    private int id;
    public Image GunImg;
    public GameObject[] bglist;
    public GameObject[] Linelist;
    public GameObject[] ShadowList;

    void Start()
    {

    }

    void Update()
    {

    }

    private void Init()
    {
        // The award Number serves both as the image id and as the key for the gun record.
        id = Datapool.me.BoxAward.Number;
        gun = StaticDataHelper.me.GetGunInfo(Datapool.me.BoxAward.Number);
        GUtil.SetGunImg(id, GunImg);

        for (int i = 0; i < bglist.Length; i++)
        {
            if (gun.Color - 1 == i)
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
            if (gun.Color - 1 == i)
            {
                ShadowList[i].SetActive(true);
            }
            else
            {
                ShadowList[i].SetActive(false);
            }
        }

        Datapool.me.GetGunLevel(gun.ID);

        for (int i = 0; i < Linelist.Length; i++)
        {
            // Each label gets the localized gun name before the Color check, so hidden labels also
            // carry it; Color 3 shows index 2.
            Linelist[i].GetComponentInChildren<Text>().text = GUtil.GetLanguageString(gun.Name);
            if (gun.Color - 1 == i)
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

    public void Close()
    {
        gameObject.SetActive(false);
    }
}
