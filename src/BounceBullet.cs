/*
 * A player bullet that bounces off the play-area walls instead of ending there, with a bounce
 * count set each time it is enabled. Each wall hit raises the shared HitCtrl damage bonus up to a
 * cap, spawns a pooled effect turned away from the wall, plays a rate-limited sound, turns the
 * Bullet's direction along the wall normal, and returns the bullet to the pool once the count runs
 * out.
 */
using UnityEngine;

public class BounceBullet : PlayerBullet {
	
	Bullet bullet = null;

	public float hp = 0;

	private HitCtrl HitCtrl;
	
	public void OnEnable(){
		// The count is reset on every enable because pooled bullets are reused; it is the gun
		// level's Desc4Number plus a skill bonus.
		hp = Datapool.me.selectGunLevelData.Desc4Number + Datapool.me.SkillFix_CommonBulletNumber;
	}

	public void Awake(){
		bullet = GetComponent<Bullet> ();
		HitCtrl = GetComponent<HitCtrl>();
	}

	public override void WallBomb(Collider2D collision){
		// The bonus grows with every bounce and is clamped to 2; e.g. from 0 with 0.5 per bounce
		// it goes 0.5, 1, 1.5, 2 and then stays at 2.
		HitCtrl.BulletDamageFix += Datapool.me.SkillFix_BounceBulletDamage;
		if (this.HitCtrl.BulletDamageFix > 2) {
			this.HitCtrl.BulletDamageFix = 2;
		}

		
		tempScale = UnityEngine.Random.Range(1.0f,1.3f);
		tempEffect = Singleton<ObjectPool>.me.InstancePrefab(this.BombWallEffect,transform.position);
		// reflection
		if(transform.position.y > 8.9f)
		tempEffect.transform.LookAt(transform.position + new Vector3(0,-1,0),new Vector3(1,0,0)); //up wall
		if(transform.position.y < -8.9f)
		tempEffect.transform.LookAt(transform.position + new Vector3(0,1,0),new Vector3(1,0,0)); //bottom wall
		if(transform.position.x < -4.4f)
		tempEffect.transform.LookAt(transform.position + new Vector3(1,0,0),new Vector3(0,1,0)); //left wall
		if(transform.position.x > 4.4f)
		tempEffect.transform.LookAt(transform.position + new Vector3(-1,0,0),new Vector3(0,1,0)); //right wall
		
		tempEffect.transform.localScale = new Vector3(tempScale,tempScale,tempScale);

		if(Time.time > lastPlaySound + soundMinInterval){
			Startup.me.playSound(24);
			lastPlaySound = Time.time;
		}
		float x = WallNormal(collision).x;
		float y = WallNormal(collision).y;
		// A zero normal component is replaced with a random value in -1..1, so the new direction
		// still gets some movement on that axis.
		if (x == 0) {
			x = GUtil.Range(-1f,1f);
		}
		if (y == 0) {
			y = GUtil.Range(-1f,1f);
		}
		bullet.direction.x = x;
		bullet.direction.y = y;
		// z is zeroed to keep the bullet in the 2D plane before the core is turned toward its new
		// heading.
		bullet.direction.z = 0;
		bullet.core.LookAt(this.transform.position + bullet.direction);

		this.hp--;
		// When the count reaches zero, an enemy-hit effect is spawned and the bullet goes back to
		// the pool instead of bouncing again.
		if(this.hp <= 0){
			tempEffect = Singleton<ObjectPool>.me.InstancePrefab(this.BombEnemyEffect,transform.position);
			Singleton<ObjectPool>.me.DestoryObject(this.gameObject);
		}
	}
}
