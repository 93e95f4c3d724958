/*
 * First form of an armoured enemy, which soaks player hits with an armour pool. Awake reads the
 * enemy's defence data and derives DamageReduction. Each Hit takes the player's attack, scaled by
 * (1 − DamageReduction), off CurrentArmor. A hit that meets or exceeds the remaining armour calls
 * Break, which enables Enemy5_2, pauses walking and disables this component. Enemy5_2 later calls
 * Recover to restore full armour. A hit effect is spawned at most once every 0.35 seconds.
 */
using UnityEngine;
using System;


/// <summary>
/// 盔甲怪
/// </summary>
public class Enemy5_1 : MonoBehaviour {
    private bool IsCanHit = true;
    public int Armor = 500;
    private Enemy5_2 state2;
    private Enemy enemy;
    private WalkGuard walk;
    private Animator anim;
    public float CurrentArmor;
    public float DamageReduction;

    private GameObject tempEffect;

    private void Awake()
    {
        anim = GetComponent<Animator>();
        CurrentArmor = Armor;
        state2 = GetComponent<Enemy5_2>();
        enemy = this.GetComponent<Enemy>();
        walk = GetComponent<WalkGuard>();
        enemy.CloseHit();
        // In level 0 the data lookup is skipped, so DamageReduction stays 0 and the full attack
        // applies.
        if (LevelManager.me.CurrentLevelId == 0)
        {
            return;
        }
        // Builds the data key as Id × 1000 + level + 100000. For example, Id 5 in level 3 gives
        // 105003.
        EasyExcelGenerated.enemy _enemydata = StaticDataHelper.me.GetEnemyinfo(enemy.Id * 1000 + LevelManager.me.CurrentLevelId + 100000);
        // Reduction is Defence / (Level × DefenceRatio + Defence). Defence 50, Level 10 and ratio
        // 5 give 50 / 100 = 0.5, so half of each hit reaches the armour.
        DamageReduction = (float)(_enemydata.Defence) / (_enemydata.Level * _enemydata.DefenceRatio + _enemydata.Defence);
    }
    // Use this for initialization
    public void Start () {
        LevelManager.me.OnPause += Pause;
        LevelManager.me.OnResume += Resume;
    }

    public void OnDestroy()
    {
        LevelManager.me.OnPause -= Pause;
        LevelManager.me.OnResume -= Resume;
    }

    void Pause()
    {

    }

    void Resume()
    {
        // Shifts the effect throttle by the pause length so the throttle gap isn't cut short by
        // time spent paused.
        lastHitEffectTime += Time.time - LevelManager.me.PauseTime;
    }

    public void Break()
    {
        // Blocks further armour damage until Recover sets IsCanHit back to true.
        IsCanHit = false;
        CurrentArmor = 0;
        state2.enabled = true;
        state2.Bianshen();
        walk.PauseMove();
        this.enabled = false;
    }

    public void Recover()
    {
      enemy.CloseHit();
        IsCanHit = true;
        CurrentArmor = Armor;
        anim.SetTrigger("huifu");
        walk.ResumeMove();
    }
    float lastHitEffectTime;
    public void Hit(UnityEngine.Object other)
    {

        if (!IsCanHit)
        {
            return;
        }
        float damage = 0;

        if (enabled)
        {
            damage = Player.me.AttrData.Attack * (1 - DamageReduction);
            if (damage >= CurrentArmor)
            {
                Break();
            }
            else
            {
                CurrentArmor -= damage;
            }
        }
        // Throttles the hit effect. The effect is parented to this enemy, so it follows its
        // movement.
        if (Time.time > lastHitEffectTime + 0.35f)
        {
          tempEffect = Singleton<ObjectPool>.me.InstancePrefab("effect/jiguangyan_baohuzhao_hit", transform.position);
          tempEffect.GetComponent<Animator>().SetTrigger("start");
          tempEffect.transform.parent = transform;
          lastHitEffectTime = Time.time;
        }


    }
    void Update () {
	
	}
}
