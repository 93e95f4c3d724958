/*
 * Hazard whose Attack grows linearly with Datapool level: on level 3 the defaults give 3 × 100 +
 * 300 = 600.
 */
using DG.Tweening;
using SPool;
using UnityEngine;

public class JianCi : MonoBehaviour
{


    [Tooltip("敌人生命削弱系数")]
    public float LevelUpHpRatio = 13;
    [Tooltip("敌人阶段成长系数")]
    public float LevelUpAttackRatio = 100;
    [Tooltip("敌人攻击常数")]
    public float BaseAttack = 300;

    public int Attack
    {
        get
        {
            return (int)(Datapool.me.level * LevelUpAttackRatio + BaseAttack);
        }
    }

 
}
