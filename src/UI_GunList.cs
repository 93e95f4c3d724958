/*
 * Runs a page where the player buys a random box with one of two currencies, and closes the page
 * behind a fade. A purchase deducts the price, lets RandomAward pick a new gun or an amount of
 * Coin2 and store the result in Datapool.me.BoxAward, then opens UI_Box. Close fades the shared
 * mask in, swaps the screens while the mask is opaque, and fades it out again.
 */
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;
using System;

public class UI_GunList : MonoBehaviour
{
    public AnimationClip PageMoveInClip;
    public AnimationClip PageMoveOutClip;

    public Animation anim;

    List<int> tempGunIdList = new List<int>();

    private void OnEnable()
    {
        Startup.me.UI_CoinBar.SetActive(true);

    }

    public void OnDisable()
    {

    }

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    public void Close()
    {        
        Startup.me.UIChangeMask.gameObject.SetActive(true);
        // The main view is restored and this page is hidden only once the fade-in completes. The
        // fade-out is started on the shared mask before this page deactivates itself.
        Startup.me.UIChangeMask.DOFade(1, Startup.me.UIChangeMaskFadeTime).OnComplete(() => {

            Startup.me.UIChangeMask.DOFade(0, Startup.me.UIChangeMaskFadeTime).OnComplete(() =>
            {
                Startup.me.UIChangeMask.gameObject.SetActive(false);               
            });

            Startup.me.UI_Prepare.SetActive(true);

            if (MainPageBuildingClick.CloseOneLevelPage!=null)
            {
                MainPageBuildingClick.CloseOneLevelPage();
            }
            Startup.me.Physics2DRaycaster.enabled = true;
            Startup.me.MainViewMove.scrollRect.enabled = true;
            this.gameObject.SetActive(false);
        });
        // Runs at once, before the fade finishes.
        Startup.me.gunContent.isShouldHideIcon = false;

    }

    void HideSelf()
    {
        this.gameObject.SetActive(false);
    }

    public void CoinGet()
    {
        // The check is inclusive, so a balance exactly equal to the price buys the box and leaves
        // zero.
        if (Datapool.me.Coin >= Contant.boxCoin)
        {
            Datapool.me.Coin -= Contant.boxCoin;
            // The award is drawn and stored before UI_Box is shown.
            RandomAward();
            Startup.me.UI_Box.SetActive(true);
        }
        else
        {
            Startup.me.ShowMessage("需要更多的金币！");
        }
    }

    public void Coin4Get()
    {
        if (Datapool.me.Coin2 >= Contant.boxCoin2)
        {
            Datapool.me.Coin2 -= Contant.boxCoin2;
            RandomAward();
            Startup.me.UI_Box.SetActive(true);
        }
        else
        {
            Startup.me.ShowMessage("需要更多的宝石！");
        }
    }

    public void RandomAward()
    {
        tempGunIdList.Clear();
        // Collects each gun id from 1 to gunNumber inclusive that is not owned yet.
        for (int i = 1; i <= Contant.gunNumber; i++)
        {
            if (!Datapool.me.GetGunHave(i))
            {
                tempGunIdList.Add(i);
            }
        }
        // A value of -1 means every gun is owned; the && then skips the RandomBool roll and goes
        // straight to a currency award.
        int gunId = -1;
        if (tempGunIdList.Count != 0)
            gunId = tempGunIdList[UnityEngine.Random.Range(0, tempGunIdList.Count)];
        if (gunId != -1 && GUtil.RandomBool(Contant.BoxGunRate))
        {
            Datapool.me.BoxAward = new RandomAward();
            Datapool.me.BoxAward.awardType = E_AwardType.gun;
            Datapool.me.BoxAward.Number = gunId;
            // A won gun becomes owned at level 1, and the gun list is refreshed.
            Datapool.me.SetGunHave(gunId);
            Datapool.me.SetGunLevel(gunId,1);
            Startup.me.RefushGunList();
        }
        else
        {
            // The list is reused as a pool of amounts 1, 2, 5 and 10, each drawn with equal
            // chance.
            tempGunIdList.Clear();
            tempGunIdList.Add(1);
            tempGunIdList.Add(2);
            tempGunIdList.Add(5);
            tempGunIdList.Add(10);
            // BoxCoin2Rate only decides which awardType is recorded, coin2 or coin3. Both branches
            // draw from the same pool and add the amount to Coin2.
            if (GUtil.RandomBool(Contant.BoxCoin2Rate))
            {
                Datapool.me.BoxAward = new RandomAward();
                Datapool.me.BoxAward.awardType = E_AwardType.coin2;
                Datapool.me.BoxAward.Number = tempGunIdList[UnityEngine.Random.Range(0, tempGunIdList.Count)];
                Datapool.me.Coin2 += Datapool.me.BoxAward.Number;
            }
            else
            {
                Datapool.me.BoxAward = new RandomAward();
                Datapool.me.BoxAward.awardType = E_AwardType.coin3;
                Datapool.me.BoxAward.Number = tempGunIdList[UnityEngine.Random.Range(0, tempGunIdList.Count)];
                Datapool.me.Coin2 += Datapool.me.BoxAward.Number;
            }
        }


    }
}
