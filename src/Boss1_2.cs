/*
 * Second boss phase. MoveToCenter waits 2s, then tweens to (0,1,0) over 3s. Chupao then triggers
 * the chupao animation on turrets 0 to 7, 0.1s apart, and 1.68s later StartFire opens hit and
 * enables attacks. Update picks the volley size and interval by Hp band (80%, 70%, 60%), and at
 * 50% it hands over to Boss1_3. Each volley draws distinct random turrets that were not in the
 * previous volley.
 */
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using System;

public class Boss1_2 : MonoBehaviour
{
    List<Boss1_pao> paolist = new List<Boss1_pao>();

    public float GongJiInterval80 = 2f;
    public float GongJiInterval70 = 2f;
    public float GongJiInterval60 = 2f;

    public int FireNumber80 = 1;
    public int FireNumber70 = 2;
    public int FireNumber60 = 3;

    float fireInterval = 0.2f;
    float chupaoIntercal = 0.1f;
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
    void Pause()
    {
    }
    void Resume()
    {
        lastGongJiTime += (Time.time - LevelManager.me.PauseTime);
    }
    void OnDestroy()
    {
        CancelInvoke();
    }
    public void MoveToCenter()
    {
        Invoke("DoMoveToCenter", 2);
    }
    public void DoMoveToCenter()
    {
        transform.DOMove(new Vector3(0, 1, 0), 3);
        Invoke("Chupao", 3);
    }

    private void Chupao()
    {
        idx = 0;
        ChuPao1();
        Invoke("StartFire", 1.68f);
    }

    int idx = 0;
    /// <summary>
    /// This re-invokes itself for idx 0 through 7, so paolist needs at least eight turrets.
    /// </summary>
    private void ChuPao1()
    {
        paolist[idx].ChuPao();
        if (idx < 7)
        {
            idx++;
            Invoke("ChuPao1", chupaoIntercal);
        }
    }

    private bool IsStartGongJi = false;

    private void StartFire()
    {
        enemy.OpenHit();
        IsStartGongJi = true;
    }

    List<int> idxList = new List<int>();
    List<int> fireList = new List<int>();

    List<int> LastFireList = new List<int>();
    void Update()
    {
        // Bands are checked from the lowest up, so each Hp value picks one band. For example, 65
        // of 100 is at or below 70 but above 60, so it uses FireNumber70.
        if (enemy.Hp <= enemy.MaxHp * 0.5f)
        {
            End();
        }
        else if (enemy.Hp <= enemy.MaxHp * 0.6f)
        {
        	if (Time.time >= lastGongJiTime + GongJiInterval60)
	        {
	            GongJi(FireNumber60);
	        }
        }
        else if (enemy.Hp <= enemy.MaxHp * 0.7f)
        {
            if (Time.time >= lastGongJiTime + GongJiInterval70)
            {
                GongJi(FireNumber70);
            }
        }
        else if (enemy.Hp <= enemy.MaxHp * 0.8f)
        {
            if (Time.time >= lastGongJiTime + GongJiInterval80)
            {
                GongJi(FireNumber80);
            }
        }
    }

    /// <summary>
    /// This starts at 0, so the first volley fires as soon as attacks are enabled.
    /// </summary>
    float lastGongJiTime;
    void GongJi(int fireNumber)
    {
        // Calls made before StartFire return without touching lastGongJiTime, so the first real
        // volley is not delayed.
        if (!IsStartGongJi)
        {
            return;
        }
        lastGongJiTime = Time.time;

        idxList.Clear();
        fireList.Clear();
        // The candidates are the eight turret indices minus the previous volley. For example,
        // after a volley of 3, five remain, and fireNumber must not exceed that count.
        for (int i = 0; i < 8; i++)
        {
            if (!LastFireList.Contains(i))
            {
                idxList.Add(i);
            }
        }

        for (int i = 1; i <= fireNumber; i++)
        {
            int randomidx=UnityEngine.Random.Range(0, idxList.Count);
            fireList.Add(idxList[randomidx]);
            idxList.RemoveAt(randomidx);
        }
        // Turrets are told to fire staggered by fireInterval; three turrets get delays of 0, 0.2
        // and 0.4s.
        float delay = 0;
        for (int i = 0; i < fireList.Count; i++)
        {
            paolist[fireList[i]].GongJi(delay);
            delay += fireInterval;
        }
        LastFireList.Clear();
        LastFireList.AddRange(fireList);
    }

    void End()
    {
        // Boss1_3 starts with HuanPao. Disabling this component stops further volleys and band
        // checks.
        Boss1_3 boss = GetComponent<Boss1_3>();
        boss.enabled = true;
        boss.HuanPao();
        enabled = false;
        enemy.CloseHit();
    }
}
