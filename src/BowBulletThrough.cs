/*
 * Flies and stops at walls the same way as BowBullet. An enemy hit only spawns an effect and may
 * play a sound, so the arrow passes through and keeps moving.
 */
using UnityEngine;
using DG.Tweening;

public class BowBulletThrough : PlayerBullet
{
    Bullet bullet;
    Rigidbody2D rig;
    Vector3 lastPos;
    float old_gscale;
    public override void Start()
    {
        base.Start();
        old_gscale = rig.gravityScale;
        rig.isKinematic = false;
        rig.gravityScale = old_gscale;
        bullet.enabled = true;
        lastPos = transform.position;
    }
    public void Awake()
    {
        rig = GetComponent<Rigidbody2D>();
        bullet = GetComponent<Bullet>();
    }
    public override void Update()
    {
        base.Update();
        bullet.direction.z = 0;
        lastPos = transform.position;
    }
    public override void WallBomb(Collider2D other)
    {
		if (Time.time > lastPlaySound + soundMinInterval)
		{
			Startup.me.playSound(58);
			lastPlaySound = Time.time;
		}
        // Stopping Bullet leaves the gravity-driven Rigidbody2D active while the rotation shake
        // plays.
        bullet.enabled = false;
        transform.DOShakeRotation(0.2f, new Vector3(0, 0, 10), 40).SetEase(Ease.Linear);
    }
    public override void EnemyBomb(Collider2D other)
    {
		if (Time.time > lastPlaySound + soundMinInterval||other.gameObject.GetComponent<Enemy>()==null)
		{
			Startup.me.playSound(58);
			lastPlaySound = Time.time;
		}
        // There is no reparenting or physics change here, which lets the arrow carry on after the
        // hit.
        Singleton<ObjectPool>.me.InstancePrefab(BombEnemyEffect, transform.position);
    }
}
