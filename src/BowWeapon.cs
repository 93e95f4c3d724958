/*
 * Fires the bow as a timed volley. Fire checks IsCanFire, then schedules DoFire by name once per
 * shot count from the selected gun level, Interval seconds apart, and schedules OnFire after the
 * last shot. Each DoFire spawns one pooled bullet per fire point and mirrors it toward its flight
 * direction. OnDestroy cancels any shot still pending.
 */
using UnityEngine;

public class BowWeapon : Weapon
{
    public float Interval = 0.15f;
    public float Number = 3f;
    public float FireDelay;

    public override void  Fire()
    {
        if (!IsCanFire)
            return;
        FireDelay = 0;
        // With Desc4Number 3 and Interval 0.15, shots go at 0, 0.15 and 0.30 s and FireDelay ends
        // at 0.45, so OnFire, which listeners use to spend ammo, runs once for the whole volley,
        // after it.
        for (int i = 0; i < Datapool.me.selectGunLevelData.Desc4Number; i++)
        {
            Invoke("DoFire", FireDelay);
            FireDelay += Interval;
        }
        if (OnFire != null)
            Invoke("InvokeOnFire",FireDelay);
    }

    public void InvokeOnFire()
    {
        OnFire();
    }

    void OnDestroy()
    {
        CancelInvoke();
    }

    public virtual void DoFire()
    {
        if (BakBulletName != BulletName)
        {
            BakBulletName = BulletName;
        }
        for (int i = 0; i < FireList.Count; i++)
        {
            TunerEventMgr.me.DispatchEvent(EventID.FireBullet, this);
            tempBullet = ObjectPool.me.InstancePrefab(BakBulletName, FireList[i].position).GetComponent<Bullet>();
            tempBullet.direction = FireList[i].forward.normalized;
            fireDirection = tempBullet.direction;
            HitCtrl hc = tempBullet.GetComponent<HitCtrl>();
            if (hc != null)
            {       
                hc.Init();
                hc.BulletDamageFix += Datapool.me.SkillFix_DamageFix;
                hc.BulletDamageFix += Datapool.me.SkillFix_NextDamageFix;
            }
            GUtil.FindGameObjectInChildren("dir", tempBullet.transform);
            Vector3 xx = tempBullet.transform.localScale;
            float c = xx.x;
            // Flips the sign but keeps the prefab's size: scale x of 2 gives -2 for direction x 1,
            // and 2 for direction x -1.
            if (c < 0)
            {
                c = -c;
            }
            xx.x = -tempBullet.direction.normalized.x * c;
            tempBullet.transform.localScale = xx;
            if (BulletName != BakBulletName)
            {
                BakBulletName = BulletName;
            }
            // Cleared after each bullet, so the next-damage bonus reaches only the first bullet
            // spawned after it was set.
            Datapool.me.SkillFix_NextDamageFix = 0;
            TunerEventMgr.me.DispatchEvent(EventID.FireBulletEnd, this);
        }
        if (!string.IsNullOrEmpty(FireEffect))
        {
            fireAnim = ObjectPool.me.InstancePrefab(FireEffect, FireList[0].position).GetComponent<Animator>();
            fireAnim.SetTrigger("fire");
            fireDirection.Normalize();
            fireAnim.gameObject.transform.localScale = new Vector3(fireDirection.x, 1, 1);
        }
    }
}
