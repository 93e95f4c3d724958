/*
 * First boss phase. Every Boss1_pao child idles while Bee moves the boss. Once Hp falls to 80% of
 * MaxHp, End disables Bee and this component, closes hit, and hands over to Boss1_2 by starting
 * its move to the centre.
 */
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;

public class Boss1_1 : MonoBehaviour
{
    List<Boss1_pao> paolist = new List<Boss1_pao>();

    Bee bee;
    Enemy enemy;
    void Awake()
    {
        bee = GetComponent<Bee>();
        paolist.AddRange(GetComponentsInChildren<Boss1_pao>());
        enemy = GetComponent<Enemy>();
    }
    void Start()
    {
        Begin2();
    }
    private void Begin2()
    {
        foreach (var item in paolist)
        {
            item.Idle();
        }
    }
    private void Stop()
    {
        foreach (var item in paolist)
        {
            item.Stop();
        }
    }
    void Update()
    {
        // For example, with MaxHp 100 this triggers at Hp 80. End disables this component, so it
        // runs once.
        if (enemy.Hp <= enemy.MaxHp * 0.8f)
        {
            End();
        }
    }

    public void End()
    {
        bee.enabled = false;
        GetComponent<Boss1_2>().enabled = true;
        GetComponent<Boss1_2>().MoveToCenter();
        enabled = false;
        enemy.CloseHit();
    }
}
