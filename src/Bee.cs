/*
 * Steps this object toward the player in bursts while it is within LookDistance: every Interval
 * seconds it tweens Speed*MoveTime units toward the player through the MoveToTarget component.
 * Begin and Stop switch the stepping on and off for other components. Resume moves the last-step
 * time forward by the pause length.
 */
using System;
using UnityEngine;
using DG.Tweening;

public class Bee : MonoBehaviour
{
    [Tooltip("两次移动的间隔时间（包括移动所消耗的时间）")]
    public float Interval = 3f;
    [Tooltip("移动时间")]
    public float MoveTime = 0.5f;
    [Tooltip("移动速度")]
    public float Speed = 10;
    /// <summary>
    /// Starting at float.MinValue lets the first eligible Update step at once.
    /// </summary>
    private float lastMoveTime = float.MinValue;

    [Tooltip("可视范围")]
    public float LookDistance = 10;

    public bool IsMove = true;

    private MoveToTarget moveCtrl;
    void Awake()
    {
        moveCtrl=GetComponent<MoveToTarget>();
    }
    public void Begin()
    {
        IsMove = true;
    }
    public void Stop()
    {
        IsMove = false;
    }
    void Start()
    {
        LevelManager.me.OnPause += new Action(Pause);
        LevelManager.me.OnResume += new Action(Resume);
    }
    void OnDestroy()
    {
        LevelManager.me.OnPause -= new Action(Pause);
        LevelManager.me.OnResume -= new Action(Resume);
    }
    void Pause()
    {
    }
    void Resume()
    {
        // For example, lastMoveTime 9, paused at 10 and resumed at 14 gives 13, so with Interval 3
        // the next step comes at 16.
        lastMoveTime += (Time.time - LevelManager.me.PauseTime);
    }
    
    public void MoveTo(Vector3 target,float MoveTime)
    {
        // Without a MoveToTarget component, MoveTo does nothing.
        if (moveCtrl)
        {
            moveCtrl.DOMove(target, MoveTime);
        }
    }
    

    void Update()
    {
        if (LevelManager.me.IsPause)
        {
            return;
        }
        if (IsMove && Time.time > lastMoveTime + Interval && LookDistance > Vector3.Distance(transform.position, Player.me.transform.position))
        {
            if (!Player.me.gameObject.activeInHierarchy)
            {
                // This returns before lastMoveTime is set, so the step is retried on the next
                // frame.
                return;
            }
            lastMoveTime = Time.time;
            // With the defaults, the step is 10*0.5 = 5 units toward the player over 0.5s.
            MoveTo(transform.position + (Player.me.transform.position - transform.position).normalized * Speed * MoveTime, MoveTime);
        }
    }
}
