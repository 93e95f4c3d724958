/*
 * Turns an object that also carries Bee and Enemy into a periodic dasher. When the cycle period
 * has passed and the player is in range, Prepare stops Bee stepping, opens hit and attack, and
 * starts the chain Change (after PrepareTime), Attack (0.72s later), Return (after
 * AttackMoveTime), then GO (0.01s later). Bee stepping resumes at the end of the chain. Resume
 * moves the cycle timestamp forward by the pause length.
 */
using System;
using UnityEngine;
using DG.Tweening;

public class BlackBat : MonoBehaviour
{
     [Tooltip("两次冲刺间隔时间")]
    public float AttackInterval = 3f;
    [Tooltip("冲刺时间")]
    public float AttackMoveTime = 0.5f;
    [Tooltip("冲刺准备时间")]
    public float PrepareTime = 0.72f;
    [Tooltip("冲刺速度")]
    public float Speed = 10;
    private float lastPrepareMoveTime = float.MinValue;

    [Tooltip("可视范围")]
    public float LookDistance = 99f;

    public Enemy enemy;
    private Animator anim;
    public Bee bee;

    void Awake()
    {
        anim = GetComponent<Animator>();
        bee = GetComponent<Bee>();
        enemy = GetComponent<Enemy>();
    }

    void Start()
    {
        enemy.CloseAttack();
        enemy.CloseHit();
        // Setting the timestamp at Start means the first dash waits a full period instead of
        // starting at once.
        lastPrepareMoveTime = Time.time;
        LevelManager.me.OnPause += new Action(Pause);
        LevelManager.me.OnResume += new Action(Resume);
        // These floors keep the prepare and dash phases at least 0.5s and 0.45s long.
        if (PrepareTime < 0.5f)
            PrepareTime = 0.5f;
        if (AttackMoveTime < 0.45f)
            AttackMoveTime = 0.45f;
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
        lastPrepareMoveTime += (Time.time - LevelManager.me.PauseTime);
    }
    public void MoveTo(Vector3 target, float MoveTime)
    {
        transform.DOMove(target, MoveTime);
    }
    void Update()
    {
        if (LevelManager.me.IsPause)
        {
            return;
        }
        // The period adds AttackInterval on top of every phase of the chain. With the defaults,
        // cycles start 3+0.5+0.72+0.72 = 4.94s apart.
        if (Time.time > lastPrepareMoveTime + AttackInterval + AttackMoveTime + PrepareTime + 0.72f &&
            LookDistance > Vector3.Distance(transform.position, Player.me.transform.position))
        {
            if (!Player.me.gameObject.activeInHierarchy)
            {
                return;
            }
            lastPrepareMoveTime = Time.time;
            Prepare();
        }
    }
    public void Prepare()
    {
        if (bee)
        {
            bee.Stop();
        }
        // The object can be hit only during prepare and change, because Attack closes hit. Attack
        // stays open until Return.
        enemy.OpenHit();
        enemy.OpenAttack();
        // Resetting the timestamp here also restarts the period when Prepare is called from
        // outside.
        lastPrepareMoveTime = Time.time;
        anim.SetTrigger("prepare");
        Invoke("Change", PrepareTime);
    }
    public void Change()
    {
        anim.SetTrigger("change");
        Invoke("Attack", 0.72f);
    }
    public void Attack()
    {
        enemy.CloseHit();
        anim.SetTrigger("attack");
        // The dash covers Speed*AttackMoveTime toward the player's current position, for example
        // 10*0.5 = 5 units.
        MoveTo(transform.position + (Player.me.transform.position - transform.position).normalized * Speed * AttackMoveTime, AttackMoveTime);
        Invoke("Return", AttackMoveTime);
    }
    public void Return()
    {
        enemy.CloseAttack();
        if (bee)
        {
            bee.Begin();
        }
        anim.SetTrigger("return");
        Invoke("GO", 0.01f);
    }
    public void GO()
    {
        if (bee)
        {
            bee.Begin();
        }
    }

}
