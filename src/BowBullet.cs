/*
 * Runs an arrow-like player bullet that falls under Rigidbody2D gravity while Bullet moves it
 * along its direction. On a wall it stops and shakes. On an enemy it sticks by reparenting and
 * switching its body to kinematic.
 */
using UnityEngine;
using DG.Tweening;

public class BowBullet : PlayerBullet
{
    Bullet bullet;
    Rigidbody2D rig;
    Vector3 lastPos;
    float old_gscale;
    public override void Start()
    {
        base.Start();
        old_gscale = rig.gravityScale;
        // Start turns physics and Bullet movement on so the arrow flies.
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
        bullet.enabled = false;
        // Only Bullet movement stops here; the Rigidbody2D stays dynamic.
        transform.DOShakeRotation(0.2f, new Vector3(0, 0, 10), 40).SetEase(Ease.Linear);
    }
    public override void EnemyBomb(Collider2D other)
    {
        if (other.gameObject.GetComponent<Enemy>()==null)
        {
            return;
        }
        Singleton<ObjectPool>.me.InstancePrefab(BombEnemyEffect, transform.position);
		if (Time.time > lastPlaySound + soundMinInterval|| other.gameObject.GetComponent<Enemy>() == null)
		{
			Startup.me.playSound(58);
			lastPlaySound = Time.time;
		}
        // Parenting to the enemy makes the arrow follow it, and the kinematic, zero-gravity body
        // keeps physics from pulling it away.
        transform.parent = other.gameObject.transform;
        bullet.enabled = false;
        rig.isKinematic = true;
        rig.gravityScale = 0;
        transform.DOShakeRotation(0.2f, new Vector3(0, 0, 10), 40).SetEase(Ease.Linear);
    }
}
