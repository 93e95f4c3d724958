/*
 * An enemy that walks up and down between DownY and UpY along its starting x, using MoveToTarget
 * tweens whose completion callback swaps the target. When its y lines up with one unit above the
 * player's y, it has a bullet and FireInterval has passed, it stops and plays the fire animation.
 * It spawns a bullet partway through the animation, then resumes walking. Resume pushes the fire
 * and reload timestamps back by the time spent paused.
 */
using UnityEngine;
using DG.Tweening;

//蜘蛛脚本
public class Spider : MonoBehaviour
{
    [Tooltip("蜘蛛移动最大范围")]
    public float UpY = 7.7f;
    public float DownY = -7.7f;
    [Tooltip("移动速度")]
    public float MoveSpeed = 3;
    [Tooltip("开炮延迟时间")]
    public float LateTime = 0.2f;
    [Tooltip("开炮以后延迟多久继续行走")]
    public float LateMoveTime = 0.2f;
    [Tooltip("子弹名字")]
    public string BulletName;
    [Tooltip("最大子弹数")]
    public int MaxBulletNumber = 1;
    [Tooltip("当前子弹数")]
    int currentBulletNumber = 1;
    [Tooltip("装弹时间")]
    public float ReloadTime = 5;
    public Vector3 o_scale; //原始缩放大小

    /// <summary>
    /// Vertical tolerance for lining up with the player before firing.
    /// </summary>
    private float Distance = 0.07f;
    public float FireInterval = 2;
    public Transform FirePos;
    private Bullet tempBullet;
    private Animator anim;
    public Vector3 UpTarget;
    public Vector3 DownTarget;
    public Vector3 Target;
    public MoveToTarget moveCtrl;
    private float lastFireTime;
    private float LastReloadTime;
    private EnemyGet tempEnemyGetter;

    void Awake()
    {
        anim = GetComponent<Animator>();
        moveCtrl = GetComponent<MoveToTarget>();
    }
    void OnDestroy()
    {
        LevelManager.me.OnPause -= Pause;
        LevelManager.me.OnResume -= Resume;
        CancelInvoke("Fire");
        CancelInvoke("FireOff");
        CancelInvoke("DoFire");
        moveCtrl.onComplete -= OnMoveComplete;
    }
    void Start()
    {
        o_scale = transform.localScale;
        InitSpiderScale();
        // Animator speed tracks MoveSpeed while walking and is set to 1 during the fire animation.
        anim.speed = MoveSpeed;

        LevelManager.me.OnPause += Pause;
        LevelManager.me.OnResume += Resume;

        UpTarget = new Vector3(transform.position.x, UpY, 0);
        DownTarget = new Vector3(transform.position.x, DownY, 0);

        moveCtrl.onComplete += OnMoveComplete;
        //向远的一个点移动
        if (transform.position.y > Player.me.transform.position.y + 1)
        {
            // Reached when the spider starts more than one unit above the player's y, so it heads
            // down first.
            Target = DownTarget;
        }
        else
        {
            Target = UpTarget;
        }
        MoveToTarget();
    }

    private void MoveToAnowerTarget()
    {
        // Any target other than UpTarget sends the spider up next, so it alternates between the
        // two ends.
        if (Target != UpTarget)
        {
            Target = UpTarget;
            MoveToTarget();
        }
        else
        {
            Target = DownTarget;
            MoveToTarget();
        }
    }

    private void MoveToTarget()
    {
        // The duration is distance divided by speed; for example, 7.7 to -7.7 at speed 3 takes
        // about 5.13 s. After a firing stop the remaining distance is shorter, so the resumed walk
        // keeps the same speed.
        float Time = Vector3.Distance(Target, transform.position) / MoveSpeed;//时间 = 距离 ÷ 速度，
        moveCtrl.DOMove(Target, Time);
    }

    void Pause()
    {
    }

    void Resume()
    {
        // Both timestamps move forward by the time since LevelManager.PauseTime, which pushes the
        // fire and reload cooldowns back by that span.
        lastFireTime += Time.time - LevelManager.me.PauseTime;
        LastReloadTime += Time.time - LevelManager.me.PauseTime;
    }

    void Update()
    {
        if (LevelManager.me.IsPause)
            return;

        // Only y is compared. Firing needs the spider within 0.07 of the player's y plus one, a
        // remaining shot, and FireInterval elapsed since the last shot.
        if (Vector3.Distance(new Vector3(0, transform.position.y, 0), new Vector3(0, Player.me.transform.position.y + 1, 0)) < Distance
            && currentBulletNumber > 0 && (Time.time >= lastFireTime + FireInterval))
        {
            lastFireTime = Time.time;
            currentBulletNumber--;
            ReadyToFire();
        }

        // Refills to MaxBulletNumber once ReloadTime has passed since the last shot.
        if (Time.time >= lastFireTime + ReloadTime)
        {
            currentBulletNumber = MaxBulletNumber;
            LastReloadTime = Time.time;
        }
    }

    public void ReadyToFire()
    {
        // Halts the walk so the fire animation plays in place; FireOff restarts it.
        moveCtrl.Stop();
        Invoke("Fire", LateTime);
    }

    public void Fire()
    {
        anim.speed = 1;
        anim.SetTrigger("fire");
        // Timing after Fire: the bullet spawns at 0.4 s, and walking resumes at LateMoveTime +
        // 0.75 s, which is 0.95 s with the defaults.
        Invoke("FireOff", LateMoveTime + 0.75f);
        Invoke("DoFire", 0.4f);
    }

    public void DoFire()
    {
        // The bullet prefab must carry Bullet and EnemyGet components. The bullet is linked to
        // this spider's Enemy and flies along FirePos's forward direction.
        tempBullet = Singleton<ObjectPool>.me.InstancePrefab(BulletName, FirePos.position).GetComponent<Bullet>();
        tempEnemyGetter = tempBullet.gameObject.GetComponent<EnemyGet>();
        tempEnemyGetter.enemy = GetComponent<Enemy>();
        tempBullet.direction = FirePos.forward.normalized;
    }

    public void FireOff()
    {
        // Restores the walking animation speed and restarts the tween toward the same Target from
        // where the spider stopped.
        anim.speed = MoveSpeed;
        anim.SetTrigger("idle");

        MoveToTarget();
    }

    public void OnDie()
    {
        // Cancels pending fire steps and detaches the move callback, so the spider stops shooting
        // and turning around.
        CancelInvoke("Fire");
        CancelInvoke("FireOff");
        CancelInvoke("DoFire");
        moveCtrl.onComplete -= OnMoveComplete;
    }

    public void OnMoveComplete()
    {
        MoveToAnowerTarget();
    }

    private void InitSpiderScale()
    {
        // Flips the x scale by side: left of x = 0 keeps it positive, otherwise negative. For
        // example, a scale of (-2, 1, 1) at x = -3 becomes (2, 1, 1).
        if (transform.position.x < 0)
        {
            o_scale.x = Mathf.Abs(o_scale.x);
            transform.localScale = o_scale;
        }
        else
        {
            o_scale.x = Mathf.Abs(o_scale.x) * -1;
            transform.localScale = o_scale;
        }
    }

}
