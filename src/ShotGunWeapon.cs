/*
 * Fires a shotgun volley all at once. Fire spawns one pooled bullet per fire point up to the
 * level's count plus the skill bonus, aims each along its point's forward and tags them all with
 * the same FireIndex. It then plays the muzzle effect and raises OnFire once for the volley.
 * SetFireList1 and SetFireList2 replace the contents of the active FireList with one of two stored
 * point sets. FireNumber is read from the gun level in Start.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 散弹枪类型武器
/// </summary>
public class ShotGunWeapon : Weapon
{
    /// <summary>
    /// 第二种发射用的出口管理类.
    /// </summary>
    public List<Transform> FireList1;
    public List<Transform> FireList2;

    public int FireNumber = 0;

    void Start()
    {
        FireNumber = (int)Datapool.me.selectGunLevelData.Desc4Number;
    }


    /// <summary>
    /// 设置出口管理类为第2个出口管理类.
    /// </summary>
    public void SetFireList2()
    {
        // Copies the points into the inherited list in place, so code holding FireList sees the
        // change.
        FireList.Clear();
        FireList.AddRange(FireList2);
    }

    /// <summary>
    /// 设置出口管理类为第1个出口管理类.
    /// </summary>
    public void SetFireList1()
    {
        FireList.Clear();
        FireList.AddRange(FireList1);
    }

    /// <summary>
    /// 发射
    /// </summary>
    public override void Fire()
    {
        if (!IsCanFire)
            return;
        // The index reads FireList[i], so the active list needs at least FireNumber plus the bonus
        // points: with 3 and a bonus of 2, five points.
        for (int i = 0; i < FireNumber + Datapool.me.SkillFix_ShotGunBulletNumber; i++)
        {
            tempBullet = ObjectPool.me.InstancePrefab(BulletName + BulletNameSuffix, FireList[i].position).GetComponent<Bullet>();
            HitCtrl hc = tempBullet.GetComponent<HitCtrl>();
            if (hc != null)
            {
                hc.Init();
                hc.BulletDamageFix += Datapool.me.SkillFix_DamageFix;
            }
            tempBullet.direction = FireList[i].forward.normalized;
            fireDirection = tempBullet.direction;
            GUtil.FindGameObjectInChildren("dir", tempBullet.transform);
            Vector3 xx = tempBullet.transform.localScale;
            // Sets scale x to plus or minus 1 from the direction, replacing the prefab's own x
            // scale.
            xx.x = -tempBullet.direction.normalized.x;
            tempBullet.transform.localScale = xx;
            tempBullet.FireIndex = FireIndex;
        }
        if (!string.IsNullOrEmpty(FireEffect))
        {
            // Uses the first point for position and the last bullet's direction for facing.
            fireAnim = ObjectPool.me.InstancePrefab(FireEffect, FireList[0].position).GetComponent<Animator>();
            fireAnim.SetTrigger("fire");
            fireDirection.Normalize();
            fireAnim.gameObject.transform.localScale = new Vector3(fireDirection.x, 1, 1);
        }
        if (OnFire != null)
        {
            OnFire();
        }
        // Only the last bullet spawned in the volley gets the OnFire message.
        tempBullet.SendMessage("OnFire",SendMessageOptions.DontRequireReceiver);

        Datapool.me.SkillFix_NextDamageFix = 0;
        // Advancing after the volley gives each shot's bullets one shared index, distinct from the
        // next shot.
        FireIndex++;
    }

    /// <summary>
    /// Spawns a volley of SecondBulletName the same way as Fire. It does not check IsCanFire and
    /// leaves SkillFix_NextDamageFix as it is.
    /// </summary>
    void SecondBulletFire()
    {
        for (int i = 0; i < FireNumber + Datapool.me.SkillFix_ShotGunBulletNumber; i++)
        {
            tempBullet = ObjectPool.me.InstancePrefab(SecondBulletName + BulletNameSuffix, FireList[i].position).GetComponent<Bullet>();
            HitCtrl hc = tempBullet.GetComponent<HitCtrl>();
            if (hc != null)
            {
                hc.Init();
                hc.BulletDamageFix += Datapool.me.SkillFix_DamageFix;
            }
            tempBullet.direction = FireList[i].forward.normalized;
            fireDirection = tempBullet.direction;
            GUtil.FindGameObjectInChildren("dir", tempBullet.transform);
            Vector3 xx = tempBullet.transform.localScale;
            xx.x = -tempBullet.direction.normalized.x;
            tempBullet.transform.localScale = xx;
            tempBullet.FireIndex = FireIndex;
        }
        if (!string.IsNullOrEmpty(FireEffect))
        {
            fireAnim = ObjectPool.me.InstancePrefab(FireEffect, FireList[0].position).GetComponent<Animator>();
            fireAnim.SetTrigger("fire");
            fireDirection.Normalize();
            fireAnim.gameObject.transform.localScale = new Vector3(fireDirection.x, 1, 1);
        }
        if (OnFire != null)
        {
            OnFire();
        }
        tempBullet.SendMessage("OnFire", SendMessageOptions.DontRequireReceiver);

        FireIndex++;
    }
}
