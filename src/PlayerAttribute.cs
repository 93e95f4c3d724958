/*
 * Holds tuning coefficients for player stats and derives three values from the shared Datapool:
 * Attack reads the selected gun level's Desc1Number, HpRecover is StarRatio / LevelHpRecoverRatio
 * times level, and Defense is level times LevelUpDefenseRatio plus BaseDefense, truncated.
 */
using UnityEngine;

public class PlayerAttribute : MonoBehaviour {

    [Tooltip("角色基础攻击力")]
    public float BaseAttack = 1.2f;
    [Tooltip("角色段位攻击成长系数")]
    public float LevelUpAttackRatio = 0.1f;
    [Tooltip("点数增幅系数")]
    public float SPAttackRatio = 2.9f;
    public float Attack
    {
        get
        {
            return Datapool.me.selectGunLevelData.Desc1Number;
        }
    }

    public int Hp = 500;
    [Tooltip("角色升星影响系数（升星配表）")]
    public float StarRatio = 1;
    [Tooltip("削弱阶段影响系数")]
    public float LevelHpRecoverRatio = 9;
    [Tooltip("点数增幅系数")]
    public float SPHpRecoverRatio = 4;
    public float HpRecover
    {
        get
        {
            // At level 9 with the defaults, 1 / 9 * 9 gives about 1.
            return (StarRatio / LevelHpRecoverRatio) * Datapool.me.level;
        }
    }
    [Tooltip("角色基础防御系数（配表）")]
    public float BaseDefense = 200;
    [Tooltip("角色段位防御成长系数")]
    public float LevelUpDefenseRatio = 45;
    [Tooltip("点数增长系数")]
    public float SPDefenseRatio = 55;
    public int Defense
    {
        get
        {
            // At level 3 with the defaults, 3 * 45 + 200 gives 335.
            return (int)(Datapool.me.level * LevelUpDefenseRatio + BaseDefense);
        }
    }
//    计算公式：防御力数值 = （段位数值*角色段位防御系数+角色基础防御系数（配表））

	void Start () {
	
	}

	void Update () {
	
	}
}
