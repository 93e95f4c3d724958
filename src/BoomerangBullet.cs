using UnityEngine;

/// <summary>
/// The boomerang gun's ball (gun 6, E_BulletID.F_Langzi). It flies out, turns back at the first
/// enemy or wall it meets (or after turnAfter seconds when it meets nothing) and comes back to the
/// player. A shot spends one unit of the gun's magazine; the shot's last ball (the one the weapon
/// sends "OnFire") gives it back on reaching the player (boomerangRold.AddNumber: "once a unit
/// comes back").
/// </summary>
public class BoomerangBullet : PlayerBullet
{
    Bullet bullet;
    bool back;
    bool carriesUnit;
    float turnTime;
    public float turnAfter = 1f;

    void Awake()
    {
        bullet = GetComponent<Bullet>();
    }

    void OnEnable()
    {
        back = false;
        carriesUnit = false;
        turnTime = Time.time + turnAfter;
    }

    void OnFire()
    {
        carriesUnit = true;
    }

    public override void EnemyBomb(Collider2D other)
    {
        Bomb(BombEnemyEffect);
        back = true;
    }

    public override void WallBomb(Collider2D other)
    {
        Bomb(BombWallEffect);
        back = true;
    }

    public override void Update()
    {
        if (!back)
        {
            back = Time.time >= turnTime;
            return;
        }
        Vector3 toPlayer = Player.me.transform.position - transform.position;
        toPlayer.z = 0;
        if (toPlayer.magnitude > 0.5f)
        {
            bullet.direction = toPlayer.normalized;
            return;
        }
        boomerangRold magazine = Player.me.currentWeapon.GetComponent<boomerangRold>();
        if (carriesUnit && magazine != null)
        {
            magazine.AddNumber();
        }
        Singleton<ObjectPool>.me.DestoryObject(gameObject);
    }
}
