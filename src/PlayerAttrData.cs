/*
 * Plain bag of player stats. Field names mirror E_AttributeType, with flat values beside their
 * Rate counterparts, plus attack, bullet, reload, damage-reduction and defense-stone figures.
 */
using UnityEngine;

public class PlayerAttrData {

    public float Hp;
    public float Defense;
    public float Shield;
    public float ShieldRecoverTime;

    public float AttackRate;
    public float ReloadRate;

    public float HpRate;
    public float DefenseRate;
    public float ShieldRate;
    public float ShieldRecoverTimeRate;

    public float DoubleHitRate;
    public float DoubleHitNumber;

    public float Attack;
    public float BulletNumber;
    public float ReloadTime;
    public float DamageReduction;

    public float DefenseStoneNumber;
}
