/*
 * Shows details for a gun the player does not own and lets them buy it. The caller sets id before
 * enabling; OnEnable then runs Init, which loads the gun record, fills price, images, name and
 * description, and shows the background, shadow and label matching gun.Color. Buy checks the Coin2
 * balance, records ownership at level 1, deducts the price, refreshes the gun list and closes both
 * panels.
 */
using DG.Tweening;
using EasyExcelGenerated;
using UnityEngine;
using UnityEngine.UI;

public class UI_GunDontHave : MonoBehaviour
{
    public int id;
    public GameObject buyPanel;
    public Text GunDesc;
    public GameObject[] bglist;
    public GameObject[] ShadowList;

    public GameObject[] Linelist;
    public Image GunImg;
    public Image UpdateGunImg;
    public Text UpdateName;
    public Text Coin3Number;

    gun gun;

    void Start()
    {

    }

    void Update()
    {

    }

    private void OnEnable()
    {
        Init();
    }

    public void Init()
    {
        gun = StaticDataHelper.me.GetGunInfo(id);
        Coin3Number.text = gun.Coin.ToString();
        GUtil.SetGunImg(id, GunImg);
        GUtil.SetGunImg(id, UpdateGunImg);

        UpdateName.text = GUtil.GetLanguageString(gun.Name);

        // gun.Color picks the array index as Color minus one, so Color 1 shows element 0; a Color
        // of 0 or beyond the array length leaves all hidden.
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

        for (int i = 0; i < Linelist.Length; i++)
        {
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

        GunDesc.text = GUtil.GetLanguageString(gun.Desc);
    }

    public void Close()
    {
        gameObject.SetActive(false);
    }

    public void OpenUpdatePanel()
    {
        buyPanel.SetActive(true);
    }

    public void CloseUpdatePanel()
    {
        buyPanel.SetActive(false);
    }

    public void Buy()
    {
        // A balance equal to the price passes: 300 against 300 buys and leaves 0. A short balance
        // shows a message and changes nothing.
        if (Datapool.me.Coin2 < StaticDataHelper.me.GetGunInfo(id).Coin)
        {
            Startup.me.ShowMessage("钻石不足");
            return;
        }

        Datapool.me.SetGunHave(id);
        Datapool.me.SetGunLevel(id, 1);
        Datapool.me.Coin2 = Datapool.me.Coin2 - StaticDataHelper.me.GetGunInfo(id).Coin;
        Startup.me.RefushGunList();
        Init();
        buyPanel.SetActive(false);
        gameObject.SetActive(false);
    }
}
