/*
 * Fires bullets from a weapon. Fire takes one pooled bullet per muzzle transform in FireList, aims
 * it along that muzzle's forward axis, flips its scale to face the direction, and tags it with the
 * volley counter FireIndex. Around each volley it dispatches onBeforeFire and onAfterFire through
 * TunerEventMgr, optionally spawns a muzzle effect, calls OnFire, and clears Datapool's
 * SkillFix_NextDamageFix. SecondBulletFire repeats the volley with SecondBulletName and an extra
 * damage fix.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class Weapon : MonoBehaviour
{
    [Tooltip("子弹Prefab名字")]
    public string BulletName;
    public string BulletNameSuffix;
    protected Bullet tempBullet;
    public string FireEffect;
    public List<Transform> FireList;
    protected Animator fireAnim;
    protected Vector3 fireDirection;
    public System.Action OnFire;
    public float FireInterval = 0.33f;
    public bool IsCanFire = true;
    public int FireIndex = 0;
    public string SecondBulletName;
    /// <summary>
    /// Name the prefab is actually spawned from; Fire syncs it to BulletName before and after each
    /// volley.
    /// </summary>
    public string BakBulletName;
    public virtual void Fire()
    {
        if (!IsCanFire)
            return;
        if(BakBulletName != BulletName)
        {
            BakBulletName = BulletName;
        }
        // Dispatched after BakBulletName is synced. A listener that changes BakBulletName during
        // this event changes only this volley's prefab, because the sync after the volley sets it
        // back to BulletName.
        TunerEventMgr.me.DispatchEvent(TunerEvent.onBeforeFire, this);

        for (int i = 0; i < FireList.Count; i++)
        {
            tempBullet = ObjectPool.me.InstancePrefab(BakBulletName + BulletNameSuffix, FireList[i].position).GetComponent<Bullet>();
            HitCtrl hitCtrl = tempBullet.GetComponent<HitCtrl>();
            if(hitCtrl != null)
            {
                hitCtrl.Init();
                // Adds the global damage fix on top of whatever Init leaves; prefabs without a
                // HitCtrl skip this step.
                hitCtrl.BulletDamageFix += Datapool.me.SkillFix_DamageFix;
            }
            tempBullet.direction = FireList[i].forward.normalized;
            fireDirection = tempBullet.direction;
            GameObject dir = GUtil.FindGameObjectInChildren("dir", tempBullet.transform);
            Vector3 vec = tempBullet.transform.localScale;
            float tempX = vec.x;
            if(tempX < 0)
            {
                tempX = -tempX;
            }
            // Scale x is set opposite to the horizontal direction and then snapped to ±1, dropping
            // the original magnitude. A direction x of 0.8 gives -1, -0.5 gives 1, and a purely
            // vertical shot (0) falls to -1.
            vec.x = -tempBullet.direction.normalized.x * tempX;
            if (vec.x > 0)
            {
                vec.x = 1;
            }
            else
            {
                vec.x = -1;
            }
            tempBullet.transform.localScale = vec;
            // Every bullet in one volley gets the same index; the counter rises by one per call,
            // after the loop.
            tempBullet.FireIndex = FireIndex;
        }
        if (!string.IsNullOrEmpty(FireEffect))
        {
            // One effect per volley, placed at the first muzzle and parented to the weapon at
            // scale 1.
            fireAnim = ObjectPool.me.InstancePrefab(FireEffect, FireList[0].position).GetComponent<Animator>();
            fireAnim.SetTrigger("fire");
            fireDirection.Normalize();
            fireAnim.gameObject.transform.parent = transform;
            fireAnim.gameObject.transform.localScale = new Vector3(1f, 1f, 1f);
        }
        if (OnFire != null)
            OnFire();
        // tempBullet holds only the last bullet spawned, so only that bullet receives the OnFire
        // message.
        tempBullet.SendMessage("OnFire", SendMessageOptions.DontRequireReceiver);
        // The one-shot damage fix is cleared at the end of each Fire call.
        Datapool.me.SkillFix_NextDamageFix = 0;
        if (BulletName != BakBulletName)
        {
            BakBulletName = BulletName;
        }

        TunerEventMgr.me.DispatchEvent(TunerEvent.onAfterFire, this);
        FireIndex++;
    }

    void SecondBulletFire()
	{
        for (int i = 0; i < FireList.Count; i++)
        {
            // Same volley as Fire, but with SecondBulletName and both damage fixes. It has no
            // TunerEvent dispatch, no OnFire message and no reset of SkillFix_NextDamageFix.
            tempBullet = ObjectPool.me.InstancePrefab(SecondBulletName + BulletNameSuffix, FireList[i].position).GetComponent<Bullet>();

            HitCtrl hitCtrl = tempBullet.GetComponent<HitCtrl>();
            if (hitCtrl != null)
            {
                hitCtrl.Init();
                hitCtrl.BulletDamageFix += Datapool.me.SkillFix_DamageFix;
                hitCtrl.BulletDamageFix += Datapool.me.SkillFix_SecondDamageFix;
            }

            tempBullet.direction = FireList[i].forward.normalized;
            fireDirection = tempBullet.direction;
            GameObject dir = GUtil.FindGameObjectInChildren("dir", tempBullet.transform);
            Vector3 vec = tempBullet.transform.localScale;
            float tempX = vec.x;
            if (tempX < 0)
            {
                tempX = -tempX;
            }
            // Here the scale keeps its magnitude: a direction x of 0.8 with scale 2 gives -1.6.
            vec.x = -tempBullet.direction.normalized.x * tempX;
            tempBullet.transform.localScale = vec;
            tempBullet.FireIndex = FireIndex;
        }
        if (!string.IsNullOrEmpty(FireEffect))
        {
            fireAnim = ObjectPool.me.InstancePrefab(FireEffect, FireList[0].position).GetComponent<Animator>();
            fireAnim.SetTrigger("fire");
            fireDirection.Normalize();
            // The effect is not parented, and its x scale follows the last bullet's direction x.
            fireAnim.gameObject.transform.localScale = new Vector3(fireDirection.x, 1, 1);
        }
        if (OnFire != null)
            OnFire();

        FireIndex++;
    }
}
