/*
 * Enemy tracks hit points, takes bullet hits and runs its own death. Awake loads a stat row, and
 * Start copies its Hp into Hp and MaxHp, derives DamageReduction and, for bosses, adds to boss
 * totals that are shared in Datapool. Hit flashes the sprites white, computes damage from player
 * attack, the reduction and the collider's HitCtrl, then either lowers Hp or calls Die. Die spawns
 * effects and drops, awards score, updates kill counters, hands the object to the pool and
 * deactivates it.
 */
using DG.Tweening;
using SPool;
using System;
using System.Collections.Generic;
using UnityEngine;

public class Enemy : MonoBehaviour
{
    /// <summary>
    /// Static, so it is shared by all enemies: the "bomb" sound in Die plays at most once per
    /// soundMinInterval seconds across every enemy.
    /// </summary>
    private static float lastPlaySound = 0;
    private static float soundMinInterval = 0.1f;
    [Tooltip("命中特效放大倍数")]
    public float hitSize = 2;
    public int Id = 1;

    public int Score = 1;
    [HideInInspector]
    public bool IsCount = true;
    public int DieSoundId = 7;
    public bool IsAttacking = true;
    public bool IsCanHit = true;

    public string HitEffectPath = "effect/hit";

    /// <summary>
    /// Counts hits on this enemy per bullet FireIndex; the count goes out with each EnemyHited
    /// event.
    /// </summary>
    private Dictionary<int, int> FireIndexNumber = new Dictionary<int, int>();

    public bool IsShowEffectOnDie = true;

    public bool IsCreateCoinOnDie = true;
    public bool IsAwardOnDie = true;

    public string BombEffectpath = "effect/bomb";


    public float coinProbability = 0.2f;
    [Tooltip("敌人生命削弱系数")]
    public float LevelUpHpRatio = 13;
    [Tooltip("敌人阶段成长系数")]
    public float LevelUpAttackRatio = 100;
    [Tooltip("敌人攻击常数")]
    public float BaseAttack = 300;



    public void OpenAttack()
    {
        IsAttacking = true;
    }

    public void CloseAttack()
    {
        IsAttacking = false;
    }

    public void OpenHit()
    {
        IsCanHit = true;

    }
    public void CloseHit()
    {
        IsCanHit = false;
    }

    public void OnEnable()
    {
        // Die deactivates the object, so each enable marks the enemy alive again.
        IsAlive = true;
    }

    SpriteRenderer[] renderList;
    public void Awake()
    {

        renderList = GetComponentsInChildren<SpriteRenderer>();
        // At level id 0 no stat row is loaded.
        if (LevelManager.me.CurrentLevelId == 0)
        {
            return;
        }


        // Row key example: Id 2 on level 5 gives 100000 + 2000 + 5 = 102005.
        data =StaticDataHelper.me.GetEnemyinfo(100000 + Id * 1000 + LevelManager.me.CurrentLevelId);
    }

    void OnDestroy()
    {
        CancelInvoke();
        LevelManager.me.OnRoomClear -= OnPassLevel;
    }

    public void Start()
    {
        if (!IsCount)
        {
            // Enemies that are not counted subscribe to room clear so they die with it; Die and
            // OnDestroy remove the handler.
            LevelManager.me.OnRoomClear += OnPassLevel;
        }

        EnemyIndex = Datapool.me.EnemyIndex;

        gameObject.SetActive(true);
        Hp = data.Hp;
        MaxHp = data.Hp;

        DamageReduction = data.Defence / (data.Level * data.DefenceRatio + data.Defence);


        // Bosses swap in the boss bar and add into shared totals, so several bosses fill one bar.
        if (IsBoss)
        {
            Startup.me.UI_Progress.SetActive(false);
            Startup.me.UI_BossProgress.SetActive(true);
            Datapool.me.BossMaxHp += MaxHp;
            Datapool.me.BossHp += Hp;
        }
    }

    void whiteSprite()
    {

        for (int i = 0; i < renderList.Length; i++)
        {

            // The white flash is a shader swap; Hit schedules normalSprite 0.03 seconds later to
            // restore the default shader.
            renderList[i].material.shader = Startup.me.shaderGUItext;//将shader换掉         

            renderList[i].color = Color.white;//对材质进行颜色处理，可以变色                   
        }
    }

    void normalSprite()
    {

        for (int i = 0; i < renderList.Length; i++)
        {
            renderList[i].material.shader = Startup.me.shaderSpritesDefault;
            renderList[i].color = Color.white;//对材质进行颜色处理，可以变色                   
        }
    }


    public EasyExcelGenerated.enemy data;

    [HideInInspector]
    public bool IsBoss;

    public bool IsAlive;
    public int EnemyIndex;

    public string DieCreateEvent;

    public float DamageReduction;

    public EnemyCreator creator;

    GameObject tempHit;

    EnemyGet tempGet;


    // Update is called once per frame

    void Update()
    {

    }

    public void OnPassLevel()
    {
        Die();
    }

    /// <summary>
    /// 敌人掉血
    /// </summary>
    public float Hp;

    public bool TestHpMode;


    GameObject temppopGO;
    bool tempIsCriticalHit;
    float tempDamage;
    int tempNumber;


    /// <summary>
    /// other must be a Collider2D; hits are ignored while CloseHit is in effect.
    /// </summary>
    public void Hit(UnityEngine.Object other)
    {
        if (!IsCanHit)
        {
            return;
        }
        var b = (other as Collider2D).gameObject.GetComponent<Bullet>();

        if (b != null)
        {
            tempNumber = 1;



            // The first hit from a FireIndex records 1, and later hits increment it, so the third
            // hit sends 3.
            if (FireIndexNumber.ContainsKey(b.FireIndex))
            {
                tempNumber = FireIndexNumber[b.FireIndex] + 1;
                FireIndexNumber[b.FireIndex] = tempNumber;
            }
            else
            {
                FireIndexNumber.Add(b.FireIndex, 1);
            }
            Singleton<TunerEventMgr>.me.DispatchEvent((int)TunerEventType.EnemyHited, new EnemyHited { FireIndexNumber = tempNumber });
        }


        whiteSprite();
        Invoke("normalSprite", 0.03f);

        float DamageFix = 0;
        var hitCtrl = (other as Collider2D).gameObject.GetComponent<HitCtrl>();


        if (hitCtrl != null)
        {
            DamageFix = hitCtrl.BulletDamageFix;
        }

        tempIsCriticalHit = false;

        if (hitCtrl != null)
        {
            hitCtrl.Hit();
        }

        // A HitCtrl with IsDouble makes a critical hit: damage is multiplied by DoubleHitNumber,
        // the screen shakes, and Pop uses the critical font.
        if (hitCtrl != null && hitCtrl.IsDouble)
        {
            tempIsCriticalHit = true;
            tempDamage = Player.me.AttrData.Attack * Player.me.AttrData.DoubleHitNumber * (1 - DamageReduction) * (1 + DamageFix);
            ShakeScreen.me.Value = 0.03f;
            ShakeScreen.me.time = 0.1f;
            ShakeScreen.me.Shake();
        }
        else
        {
            // Example: Attack 100, DamageReduction 0.5 and DamageFix 0.2 give 100 × 0.5 × 1.2 =
            // 60.
            tempDamage = Player.me.AttrData.Attack * (1 - DamageReduction) * (1 + DamageFix);
        }
        // On a lethal hit the boss total drops only by the remaining Hp, not by the full damage;
        // Hp itself is left to Die.
        if (tempDamage >= Hp)
        {
            if (IsBoss)
            {
                Datapool.me.BossHp -= Hp;
            }
            Pop(tempDamage);
            Die();
        }
        else
        {
            if (IsBoss)
            {
                Datapool.me.BossHp -= tempDamage;
            }

            Pop(tempDamage);
            Hp -= tempDamage;
        }




        (other as Collider2D).gameObject.SendMessage("Hit", gameObject, SendMessageOptions.DontRequireReceiver);

    }





    public void Pop(float number)
    {
        // The damage is truncated for display, so 12.9 shows as "-12".
        number = (int)number;
        // The popup spawns at the top edge of the BoxCollider2D, which this object must have.
        Vector3 hitPos = transform.position + new Vector3(0, GetComponent<BoxCollider2D>().bounds.extents.y, 0);
        if (tempIsCriticalHit)
        {
            temppopGO = Singleton<ObjectPool>.me.InstancePrefab("hitfont/Font2", hitPos);
            temppopGO.GetComponent<ImageFont>().SetText("-" + ((int)(number)).ToString());

            ShakeScreen.me.Shake(2, 1);
        }
        else
        {
            temppopGO = Singleton<ObjectPool>.me.InstancePrefab("hitfont/Font1", hitPos);
            temppopGO.GetComponent<ImageFont>().SetText("-" + ((int)(number)).ToString());
        }

    }

    public void Die()
    {
        Startup.me.playSound(DieSoundId);
        if (!IsCount)
        {
            LevelManager.me.OnRoomClear -= OnPassLevel;
        }

        // DieCreateEvent is a prefab path; the spawned object gets a back reference to this enemy,
        // and so does its EnemyGet if it has one.
        if (!string.IsNullOrEmpty(DieCreateEvent))
        {
            EnemyDieEvent e = GUtil.InstancePrefab(DieCreateEvent, transform.position).GetComponent<EnemyDieEvent>();
            e.enemy = this;

            tempGet = e.GetComponent<EnemyGet>();
            
            if (tempGet)
            {
                tempGet.enemy = this;
            }
        }
        if (Time.time > lastPlaySound + soundMinInterval)
        {
            GUtil.playSound("bomb");
            lastPlaySound = Time.time;
        }
        ShakeScreen.me.Shake(1, 1);
        this.gameObject.SendMessage("OnDie", SendMessageOptions.DontRequireReceiver);
        if (IsShowEffectOnDie)
        {
            ShowBomb();
        }
        IsAlive = false;


        // Drop counts and rates come from the currently open level's data and this enemy's
        // ItemRate.
        EasyExcelGenerated.level tempLevelData = StaticDataHelper.me.GetLevelData(Datapool.me.CurrentOpenLevel);

        if (IsBoss)
        {
            // A boss rolls a number of drop attempts between the level's min and max, and each
            // item is placed 1 to 3 units off on x and y.
            var v = GUtil.Range(tempLevelData.BossItemNumberMin, tempLevelData.BossItemNumberMax);
            for (int i = 0; i < v; i++)
            {

                DropInfo drop = Datapool.me.Drop(Datapool.me.CurrentOpenLevel, IsBoss, data.ItemRate);
                if (drop.type != E_DropType.none)
                {
                    GUtil.InstancePrefab(Contant.GetDropItemPrefabPath(drop.type), transform.position + new Vector3(GUtil.Range(1f, 3f), GUtil.Range(1f, 3f), 0)).GetComponent<Item>().info = drop;

                }
            }

        }
        else
        {

            DropInfo drop = Datapool.me.Drop(Datapool.me.CurrentOpenLevel, IsBoss, data.ItemRate);
            if (drop.type != E_DropType.none)
            {
                GUtil.InstancePrefab(Contant.GetDropItemPrefabPath(drop.type), transform.position).GetComponent<Item>().info = drop;

            }
        }

        if (IsAwardOnDie)
        {
            Award();
        }


        // A boss counts as killed only once the shared boss HP reaches zero; a boss that dies
        // while others remain is counted in TempKillEnemy.
        if (IsBoss && Datapool.me.BossHp <= 0)
        {
            Startup.me.UI_BossProgress.SetActive(false);
            Datapool.me.TempKillBoss += 1;
        }
        else
        {
            Datapool.me. TempKillEnemy += 1;
        }

       

        Singleton<TunerEventMgr>.me.DispatchEvent((int)TunerEventType.EnemyDied, null);
        Singleton<ObjectPool>.me.DestoryObject(gameObject, 7);
        gameObject.SetActive(false);

    }

    public void HideMe()
    {

    }



    public void DestoryObject()
    {

    }

    public void ShowBomb()
    {
        Singleton<ObjectPool>.me.InstancePrefab("effect/enemy_die_effect", transform.position, Quaternion.Euler(0, 0, UnityEngine.Random.Range(0, 360)));
        Singleton<ObjectPool>.me.InstancePrefab(BombEffectpath, transform.position, Quaternion.Euler(-90, 0, 0));
    }

    public void Award()
    {
        // The creator is notified once and then cleared, so a repeated Award does not call
        // OnRemove again.
        if (creator != null)
        {
            creator.OnRemove();
            creator = null;
        }
        Datapool.me.Score += Score;
        

    }

    public float MaxHp;

 
}
