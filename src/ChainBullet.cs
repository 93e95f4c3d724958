/*
 * Fires a chain attack. Two rays from start1 and start2 find the nearest living enemy or a wall
 * point, then the chain hops to the nearest unvisited living enemy, laying a pooled damage line
 * for each hop. from, targetPos, target, targetList and hp are shared by TestRay, FindTarget and
 * CreateLine, so these must run in the order OnFire calls them. Enemy-death events counted during
 * the attack decide whether the power-up head tip is shown or hidden.
 */
using System.Collections.Generic;
using UnityEngine;

public class ChainBullet : PlayerBullet
{
    float minDistance = 99999;
    public GameObject start1;
    public GameObject start2;
    int hp = 5;
    float timeFixStep = 0.4f;
    List<GameObject> targetList = new List<GameObject>();
    public Bullet bullet;
    Vector3 targetPos;
    GameObject target;
    Vector3 from;
    Vector3 WallPoint;
    int ChainTime;
    float disappearTime;
    float timeFix;
    float nextAimFix;
    int EnemyDieNumber;
    public LayerMask layer;
    Enemy tempenemy;
    public void Awake()
    {
        bullet = GetComponent<Bullet>();
    }
    public override void Start()
    {
        // The callback stays registered for the component's life and is removed in OnDestroy.
        Singleton<TunerEventMgr>.me.addEventCallBack(TunerEvent.EVENT_ENEMYDIE, EventCallBack, true);
    }

    void OnDestroy()
    {
        Singleton<TunerEventMgr>.me.removeEventListener(TunerEvent.EVENT_ENEMYDIE, EventCallBack);
    }

    public void EventCallBack(int id, object value)
    {
        EnemyDieNumber += 1;
    }
    public void OnFire()
    {
        target = null;
        nextAimFix = 0;
        EnemyDieNumber = 0;
        ChainTime = 0;
        targetList.Clear();
        // This is the link budget; CreateLine decrements it, which also shortens the loop below.
        hp = (int)Datapool.me.selectGunLevelData.Desc4Number + Datapool.me.SkillFix_ChainTimeNumber;
        timeFix = 1;
        from = transform.position;
        disappearTime = 0;
        minDistance = 99999;
        TestRay(start1.transform.position);
        TestRay(start2.transform.position);
        // minDistance only leaves its sentinel when a ray hit a living enemy; otherwise the chain
        // starts at the wall point.
        if (minDistance != 99999)
        {
            nextAimFix = Datapool.me.SkillFix_NextDamageFix;
            CreateLine(targetPos);

            // CreateLine lowers hp while i rises. With hp 5, the first line leaves hp 4, links at
            // i=0 and i=1 leave hp 3 and then 2, and the loop stops at i=2: three lines in all. An
            // iteration with no target leaves hp unchanged.
            for (int i = 0; i <hp; i++)
            {
                FindTarget();
                if (target != null)
                {
                    Debug.Log("Before Create Line");
                    CreateLine(target.transform.position);
                }
            }
            Debug.Log(EnemyDieNumber);
            // EnemyDieNumber counts EVENT_ENEMYDIE dispatches received since the reset at the top
            // of OnFire.
            if (EnemyDieNumber == 0)
            {
				Startup.me.HeadPop.Hide("powerup");
            }
            else
            {
                if (Datapool.me.SkillFix_NextDamageFix!=0)
                {
                    Startup.me.HeadPop.Tip("headtip/headtip_powerup", "powerup");
                }
            }
        }
        else
        {
            nextAimFix = Datapool.me.SkillFix_NextDamageFix;
            targetPos = WallPoint;
            CreateLine(WallPoint);
            // From a wall hit the chain continues only with the wall-chain skill, whose count
            // replaces hp.
            if (Datapool.me.SkillFix_WallChainNumber > 0)
            {
                hp = Datapool.me.SkillFix_WallChainNumber;
                for (int i = 0; i < hp; i++)
                {
                    FindTarget();
                    if (target!=null)
                    {
                        tempenemy = target.GetComponent<Enemy>();
                        if (tempenemy.IsAlive)
                        {
                            CreateLine(target.transform.position);
                        }
                    }
                }
                if (EnemyDieNumber == 0)
                {
					Startup.me.HeadPop.Hide("powerup");
                }
                else
                {
                    if (Datapool.me.SkillFix_NextDamageFix !=0)
                    {
                        Startup.me.HeadPop.Tip("headtip/headtip_powerup", "powerup");
                    }
                }
            }
        }
    }
    public void CreateLine(Vector3 point)
    {
        Singleton<ObjectPool>.me.InstancePrefab("effect/chainbullet_hit", point);
        float distance = Vector2.Distance(from, point);
        GameObject lineObj = Singleton<ObjectPool>.me.InstancePrefab("effect/chain_line", point);
        HitCtrl hitCtrl = lineObj.GetComponent<HitCtrl>();
        hitCtrl.Init();
        // A link's bonus is the skill fix plus ChainTime times the per-link fix; for example, the
        // third link (ChainTime 2) with a per-link fix of 0.1 adds 0.2.
        hitCtrl.BulletDamageFix += nextAimFix;
        hitCtrl.BulletDamageFix += ChainTime * Datapool.me.SkillFix_ChainTimeDamageFix;
        var smallLine = lineObj.GetComponent<ChainEffect>();
        lineObj.transform.LookAt(from);
        lineObj.transform.localScale = new Vector3(1, 1, distance);
        // Delays accumulate so links shrink one after another; the added time uses the line's
        // timeFix as it stands before the assignment below.
        smallLine.delay = disappearTime;
        disappearTime += smallLine.GetSmallTime();
        smallLine.timeFix = this.timeFix;
        smallLine.Small();
        hp--;
        ChainTime++;
        // Raising timeFix by 0.4 per link makes later lines shrink faster, since ChainEffect
        // divides by it.
        timeFix += timeFixStep;
        // The next line starts where this target lies; for a wall start, targetPos was set to
        // WallPoint.
        from = targetPos;
        if (target)
        {
            // Damage reaches the enemy through SendMessage with the line's collider; a missing Hit
            // receiver is not an error.
            target.SendMessage("Hit", lineObj.GetComponent<BoxCollider2D>(), SendMessageOptions.DontRequireReceiver);
        }
    }
    public void FindTarget()
    {
        minDistance = 99999;
        target = null;
        // Searches all active objects tagged enemy for the one nearest targetPos in x and y that
        // is alive and not yet in targetList.
        GameObject[] enemys = GameObject.FindGameObjectsWithTag("enemy");
        for (int i = 0; i < enemys.Length; i++)
        {
            if (enemys[i].activeInHierarchy)
            {
                float distance = Vector2.Distance(new Vector2(enemys[i].transform.position.x, enemys[i].transform.position.y), new Vector2(targetPos.x, targetPos.y));
                if (distance < minDistance)
                {
                    tempenemy = enemys[i].GetComponent<Enemy>();
                    if (tempenemy != null&&tempenemy.IsAlive)
                    {
                        // Already visited enemies are skipped, so a fully visited pool leaves
                        // target empty.
                        if (!targetList.Contains(enemys[i]))
                        {
                            target = enemys[i];
                            minDistance = distance;
                        }
                    }   
                }
            }
        }
        // Recording the pick and moving targetPos makes the next search start from this enemy.
        if (target != null)
        {
            targetList.Add(target);
            targetPos = target.transform.position;
        }
    }
    public void OnEnable()
    {

    }
    public void TestRay(Vector3 startPos)
    {

        // Rays reach 10 units along bullet.direction and report only colliders on layer.
        RaycastHit2D[] hitList = Physics2D.RaycastAll(startPos,bullet.direction,10,layer);
        for (int i = 0; i < hitList.Length; i++)
        {
            // minDistance carries over between the two TestRay calls, so the closest living enemy
            // across both rays wins; each accepted hit is also added to targetList.
            if (hitList[i].collider.tag == "enemy" && hitList[i].distance < minDistance)
            {
                tempenemy = hitList[i].collider.gameObject.GetComponent<Enemy>();
                if (tempenemy.IsAlive)
                {
                    minDistance = hitList[i].distance;
                    targetPos = hitList[i].collider.transform.position;
                    target = hitList[i].collider.gameObject;
                    targetList.Add(target);
                }
            }
            if (hitList[i].collider.tag == "wall")
            {
                WallPoint = new Vector3(hitList[i].point.x, transform.position.y, 0);
            }

        }
    }

    /// <summary>
    /// Collisions do nothing for this bullet; all its damage goes through the lines from OnFire.
    /// </summary>
    public override void WallBomb(Collider2D collision)
    {

    }
    public override void EnemyBomb(Collider2D other)
    {

    }
}
