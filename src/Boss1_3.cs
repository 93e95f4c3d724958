/*
 * Final boss phase, enabled by Boss1_2. HuanPao triggers the huanpao animation on turrets 0 to 7,
 * 0.1s apart, and 3.44s later StartFire enables attacks and starts Turn. Turn keeps the boss
 * rotating about z and reverses direction at random intervals. Update launches beam attacks every
 * 4.6s with 2 turrets at or below 50% Hp and 3 at or below 20%. The turrets are drawn randomly,
 * leaving out the previous volley.
 */
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using System;

public class Boss1_3 : MonoBehaviour
{
    List<Boss1_pao> paolist = new List<Boss1_pao>();

    private float GongJiInterval = 4.6f;

    private int FireNumber50 = 2;
    private int FireNumber20 = 3;

    float fireInterval = 0.2f;

    Enemy enemy;
    void Awake()
    {
        paolist.AddRange(GetComponentsInChildren<Boss1_pao>());
        enemy = GetComponent<Enemy>();
    }

    public void Start()
    {
        LevelManager.me.OnPause += new Action(Pause);
        LevelManager.me.OnResume += new Action(Resume);
    }
    void OnDestroy()
    {
        CancelInvoke();
        LevelManager.me.OnPause -= new Action(Pause);
        LevelManager.me.OnResume -= new Action(Resume);
    }
    void Pause()
    {
    }
    void Resume()
    {
        // This shifts the volley timer by the pause length. The turn tween and Invoke timers are
        // not shifted here.
        lastGongJiTime += (Time.time - LevelManager.me.PauseTime);
    }

    List<int> LastFireList = new List<int>();

    void Update()
    {
        // The 20% band is tested first so low Hp gets the larger volley.
        if (enemy.Hp <= enemy.MaxHp * 0.2f)
        {
            if (Time.time >= lastGongJiTime + GongJiInterval)
            {
                GongJi(FireNumber20);
            }
        }
        else if (enemy.Hp <= enemy.MaxHp * 0.5f)
        {
            if (Time.time >= lastGongJiTime + GongJiInterval)
            {
                GongJi(FireNumber50);
            }
        }
    }


    List<int> idxList = new List<int>();
    List<int> fireList = new List<int>();

    float lastGongJiTime;
    void GongJi(int fireNumber)
    {
        // Until StartFire runs, volleys are skipped and the timestamp stays unchanged.
        if (!IsStartGongJi)
        {
            return;
        }
        lastGongJiTime = Time.time;

        idxList.Clear();
        fireList.Clear();
        // With 8 turrets and 3 used last time, 5 candidates remain, so fireNumber may be at most
        // that many.
        for (int i = 0; i < 8; i++)
        {
            if (!LastFireList.Contains(i))
            {
                idxList.Add(i);
            }
        }

        for (int i = 1; i <= fireNumber; i++)
        {
            int randomidx = UnityEngine.Random.Range(0, idxList.Count);
            fireList.Add(idxList[randomidx]);
            idxList.RemoveAt(randomidx);
        }
        float delay = 0;
        for (int i = 0; i < fireList.Count; i++)
        {
            // All chosen turrets are told to start at once. A turret whose beam is still active
            // ignores the call.
            paolist[fireList[i]].GongJi2();
            delay += fireInterval;
        }
        LastFireList.Clear();
        LastFireList.AddRange(fireList);
    }

    private bool IsStartGongJi = false;

    private void StartFire()
    {
        enemy.OpenHit();
        IsStartGongJi = true;
        Turn();
    }

    DG.Tweening.Tweener turnTweener;
    int direction = 1;
    public float Rot360Time = 70f;
    public float turnBackTimeMin = 8;
    public float turnBackTimeMax = 10;
    public void Turn()
    {
        // Killing the previous tween means only one rotation runs at a time when direction flips.
        if(turnTweener!=null)
        {
            turnTweener.Kill();
        }
        // WorldAxisAdd adds the angle to the current rotation about world z. The duration varies
        // by ±10% each time.
        turnTweener = transform.DORotate(new Vector3(0, 0, 3599640 * direction), Rot360Time * 9999 * UnityEngine.Random.Range(0.9f, 1.1f), RotateMode.WorldAxisAdd);
        if (direction == 1)
        {
            direction = -1;
        }
        else if (direction == -1)
        {
            direction = 1;
        }
        // Turn reschedules itself every turnBackTimeMin to turnBackTimeMax seconds until
        // CancelInvoke in OnDestroy stops it.
        Invoke("Turn", UnityEngine.Random.Range(turnBackTimeMin, turnBackTimeMax));
    }

    int idx = 0;
    float HuanPaoIntercal = 0.1f;
    public void HuanPao()
    {
        // Boss1_2.End closed hit just before, so it is reopened for this phase.
        enemy.OpenHit();
        idx = 0;
        HuanPao1();
        Invoke("StartFire", 3.44f);
    }
    private void HuanPao1()
    {
        paolist[idx].Huanpao();
        if (idx < 7)
        {
            idx++;
            Invoke("HuanPao1", HuanPaoIntercal);
        }
    }
}
