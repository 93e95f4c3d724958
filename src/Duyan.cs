/*
 * Enemy that stops and fires a timed volley when PlayerEnter is called. PlayerEnter pauses the
 * WalkGuard, plays the "bianshen" animation and schedules Fire after DelayFire. Fire records the
 * player's position and schedules Number DoFire calls Interval apart. It also schedules Move after
 * WaitAfterFire, which resumes walking. IsSearch stays false from PlayerEnter until Move, so
 * repeated entries during an attack are ignored.
 */
using UnityEngine;

public class Duyan : MonoBehaviour {
    private WalkGuard walk;
    private Animator anim;

    public float Interval = 0.25f;//隔多久第二次发射
    public float DelayFire = 0.5f;//隔多久发射
    private float WaitAfterFire = 2f;//发射完成后隔多久开始移动
    private float FireDelay = 0;//每次发射的间隔时间
    private int Number = 3;//发射次数
    public GameObject FirePos;
    public string FireEffect = "";
    public string BulletName = "";

    private bool IsSearch = true;//少数后也会触发脚下的提示进入的话，这个判断会静止再次触发

    protected Bullet tempBullet;
    protected Animator fireAnim;
    void Awake()
    {
        walk = GetComponent<WalkGuard>();
        anim = GetComponent<Animator>();
    }
    private void Start()
    {
    }
    private Vector3 lastPlayerPos;
    private void Update()
    {
    }

    public void PlayerEnter()
    {
        if (!IsSearch)
        {
            return;
        }
        walk.PauseMove();
        anim.SetTrigger("bianshen");
        Invoke("Fire", DelayFire);
        IsSearch = false;
    }

    public void Fire()
    {
        // Every shot in the volley aims at this stored position, not at where the player is when
        // the shot fires.
        lastPlayerPos = Player.me.transform.position;
        anim.SetTrigger("gongji");
        FireDelay = 0;
        // With the defaults of 3 shots and an Interval of 0.25, DoFire runs 0, 0.25 and 0.5
        // seconds after Fire. Move runs at 2 seconds.
        for (int i = 0; i < Number; i++)
        {
            Invoke("DoFire", FireDelay);
            FireDelay += Interval;
        }
        Invoke("Move", WaitAfterFire);
    }

    private void OnDestroy()
    {
        // Stops pending DoFire and Move calls from running on a destroyed object.
        CancelInvoke();
    }

    private EnemyGet tempEnemyGetter;
    public virtual void DoFire()
    {
        tempBullet = Singleton<ObjectPool>.me.InstancePrefab(BulletName, FirePos.transform.position).GetComponent<Bullet>();
        tempBullet.GetComponent<Bullet>().core.transform.LookAt(lastPlayerPos);
        tempBullet.direction = (lastPlayerPos - FirePos.transform.position);
        tempEnemyGetter = tempBullet.gameObject.GetComponent<EnemyGet>();
        // The bullet is credited to this object's Enemy through its EnemyGet.
        tempEnemyGetter.enemy = GetComponent<Enemy>();
        if (!string.IsNullOrEmpty(FireEffect))
        {
            fireAnim = Singleton<ObjectPool>.me.InstancePrefab(FireEffect, FirePos.transform.position).GetComponent<Animator>();
            fireAnim.SetTrigger("fire");
        }
    }

    public void Move()
    {
        IsSearch = true;
        anim.SetTrigger("idle");
        walk.ResumeMove();
    }
}
