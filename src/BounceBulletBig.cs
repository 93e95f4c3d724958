/*
 * Drives a large player bullet that rebounds off the arena walls up to six times and is managed
 * through ObjectPool. Each wall contact raises its HitCtrl damage bonus, spawns a wall effect
 * turned to face away from that edge, and sets a new direction from the wall normal. Enemy
 * contacts only spawn a damage effect and leave the bullet flying.
 */
using UnityEngine;

public class BounceBulletBig : PlayerBullet {
    Bullet bullet;
    public float hp;
    HitCtrl HitCtrl;
    public void OnEnable()
    {
        // The bounce budget is reset on every enable, so a pooled instance starts with a full
        // count.
        hp = 6;
    }
    public void Awake()
    {
        bullet = GetComponent<Bullet>();
        HitCtrl = GetComponent<HitCtrl>();
    }
    public override void WallBomb(Collider2D collision)
    {
        // The bonus grows with each bounce but is clamped to 2; from 0 with a per-bounce fix of
        // 0.5, it reaches the cap on the fourth wall hit.
        HitCtrl.BulletDamageFix += Datapool.me.SkillFix_BounceBulletDamage;
        if (HitCtrl.BulletDamageFix > 2)
        {
            HitCtrl.BulletDamageFix = 2;
        }
        tempScale = Random.Range(1f, 1.3f);
        tempEffect = Singleton<ObjectPool>.me.InstancePrefab(BombWallEffect, transform.position);
        // Each edge check turns the effect to face back into the arena; at a corner the later x
        // checks override the y ones.
        if (transform.position.y > 8.9f)
        {
            tempEffect.transform.LookAt(transform.position + new Vector3(0, -1, 0), new Vector3(1, 0, 0));
        }
        if (transform.position.y < -8.9f)
        {
            tempEffect.transform.LookAt(transform.position + new Vector3(0, 1, 0), new Vector3(1, 0, 0));
        }
        if (transform.position.x < -4.4f)
        {
            tempEffect.transform.LookAt(transform.position + new Vector3(1, 0, 0), new Vector3(0, 1, 0));
        }
        if (transform.position.x > 4.4f)
        {
            tempEffect.transform.LookAt(transform.position + new Vector3(-1, 0, 0), new Vector3(0, 1, 0));
        }
        tempEffect.transform.localScale = new Vector3(tempScale, tempScale, tempScale);

		if (Time.time > lastPlaySound + soundMinInterval)
		{
			Startup.me.playSound(58);
			lastPlaySound = Time.time;
		}

        var x = WallNormal(collision).x;
        var y = WallNormal(collision).y;
        // A zero normal component is replaced by a random value in [-1, 1] so the rebound gets a
        // spread; the direction is not normalised, so its length also sets the step size in
        // Bullet.FixedUpdate.
        if (x == 0)
        {
            x = GUtil.Range(-1f,1f);
        }
        if (y == 0)
        {
            y = GUtil.Range(-1f, 1f);
        }
        bullet.direction.x = x;
        bullet.direction.y = y;

        bullet.direction.z = 0;
        bullet.core.LookAt(bullet.transform.position + bullet.direction);

        hp--;
        if (hp <= 0)
        {
            tempEffect = Singleton<ObjectPool>.me.InstancePrefab(BombEnemyEffect, transform.position);
            Singleton<ObjectPool>.me.DestoryObject(gameObject);
        }
    }

    public override void EnemyBomb(Collider2D other)
    {
        if (string.IsNullOrEmpty(BombEnemyEffect)||other.gameObject.GetComponent<Enemy>()==null)
        {
            return;
        }
        if (Time.time > lastPlaySound + soundMinInterval)
        {
            Startup.me.playSound(58);
            lastPlaySound = Time.time;
        }
        var tempEffectObj = Singleton<ObjectPool>.me.InstancePrefab(BombEnemyEffect, transform.position);
        var tempHitCtrl = tempEffectObj.GetComponent<HitCtrl>();
        if (tempHitCtrl!=null)
        {
            tempHitCtrl.Init();
        }
    }
}
