/*
 * Enemy that dashes at the player in a repeating cycle. Update starts a cycle once the previous
 * one has fully elapsed, the player is within LookDistance and the player is active. Prepare stops
 * the Bee, plays "prepare" and schedules Attack after PrepareTime. Attack dashes toward the player
 * through MoveToTarget and turns off FlapBuyPlayer. Return restarts the Bee and turns facing back
 * on. Resume shifts the cycle timer by the pause length.
 */
using UnityEngine;

public class Enemy3 : MonoBehaviour {
    [Tooltip("两次冲刺间隔时间")]
    public float AttackInterval = 3f;
    [Tooltip("冲刺时间")]
    public float AttackMoveTime = 0.5f;
    [Tooltip("冲刺准备时间")]
    public float PrepareTime = 0.7f;
    [Tooltip("冲刺速度")]
    public float Speed = 10f;
    /// <summary>
    /// Starting at float.MinValue makes the first check pass at once, so the enemy prepares as soon
    /// as the player is in range.
    /// </summary>
    private float lastPrepareMoveTime = float.MinValue;

    [Tooltip("可视范围")]
    public float LookDistance = 99f;

    public int AttackSoundId = 13;

    private FlapBuyPlayer flap;
    private Animator anim;
    private MoveToTarget moveCtrl;
    public Bee bee;
    public LayerMask wallmask;

    private void Awake()
    {
        anim = GetComponent<Animator>();
        bee = GetComponent<Bee>();
        flap = GetComponent<FlapBuyPlayer>();
        moveCtrl = GetComponent<MoveToTarget>();
    }

    private void Start()
    {
        LevelManager.me.OnPause += Pause;
        LevelManager.me.OnResume += Resume;
        // Start raises these times to at least 0.5 and 0.45 seconds, so values set in the
        // Inspector can't make the cycle shorter.
        if (PrepareTime < 0.5f)
        {
            PrepareTime = 0.5f;
        }
        if (AttackMoveTime < 0.45f)
        {
            AttackMoveTime = 0.45f;
        }
    }

    private void OnDestroy()
    {
        CancelInvoke();
        LevelManager.me.OnPause -= Pause;
        LevelManager.me.OnResume -= Resume;
    }

    void Pause()
    {

    }

    void Resume()
    {
        // Adds the paused duration, so time spent paused doesn't count toward the next cycle.
        lastPrepareMoveTime += Time.time - LevelManager.me.PauseTime;
    }

    public void MoveTo(Vector3 target,float MoveTime)
    {
        if (moveCtrl)
        {
            moveCtrl.DOMove(target, MoveTime);
        }
    }

    private void Update()
    {
        if (LevelManager.me.IsPause)
        {
            return;
        }
        // A cycle length is AttackInterval + AttackMoveTime + PrepareTime. With the defaults that
        // is 3 + 0.5 + 0.7 = 4.2 seconds between prepares.
        if (Time.time > lastPrepareMoveTime + AttackInterval + AttackMoveTime + PrepareTime && LookDistance > Vector3.Distance(transform.position, Player.me.transform.position))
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
        lastPrepareMoveTime = Time.time;
        anim.SetTrigger("prepare");
        Invoke("Attack", PrepareTime);
    }

    public void Attack()
    {
        if (AttackSoundId != 0)
        {
            Startup.me.playSound(AttackSoundId);
        }
        anim.SetTrigger("attack");
        // The dash target lies Speed × AttackMoveTime along the direction to the player. The
        // defaults give 10 × 0.5 = 5 units, covered in 0.5 seconds.
        MoveTo(transform.position + (Player.me.transform.position - transform.position).normalized * Speed * AttackMoveTime, AttackMoveTime);
        Invoke("Return", AttackMoveTime);
        if (flap)
        {
            // Facing is frozen during the dash so the sprite doesn't flip mid-move.
            flap.enabled = false;
        }
    }

    public void Return()
    {
        if (bee)
        {
            bee.Begin();
        }
        anim.SetTrigger("idle");
        // FlapBuyPlayer is turned back on through a zero-delay Invoke rather than directly.
        Invoke("ReturnFlap", 0);
    }

    public void ReturnFlap()
    {
        if (flap)
        {
            flap.enabled = true;
        }
    }
}
