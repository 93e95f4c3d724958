using UnityEngine;

/// <summary>
/// Base of the player's projectiles: a trigger with an enemy (tag "enemy") sends the enemy "Hit"
/// with this bullet's collider (Enemy.Hit), calls EnemyBomb and raises event 5 (the player's
/// projectile hit, which Condition2 listens for); a trigger with a
/// wall (tag "wall", "top" or "stopland", the sides that also stop the laser) calls WallBomb. The
/// damage itself is the enemy's side: Enemy.Hit reads the bullet's Bullet and HitCtrl.
/// </summary>
public class PlayerBullet : MonoBehaviour
{
    public const int EVENT_PROJECTILE_HIT = 5;

    public string BombEnemyEffect;
    public string BombWallEffect;
    [HideInInspector]
    public GameObject tempEffect;
    [HideInInspector]
    public float tempScale;
    [HideInInspector]
    public float lastPlaySound;
    /// <summary>
    /// The hit sound plays at most once per this many seconds.
    /// </summary>
    public float soundMinInterval = 0.1f;

    public virtual void Start()
    {
    }

    public virtual void Update()
    {
    }

    /// <summary>
    /// Leaves the enemy hit effect, slightly scaled at random, and returns the bullet to the pool.
    /// </summary>
    public virtual void EnemyBomb(Collider2D other)
    {
        Bomb(BombEnemyEffect);
        Singleton<ObjectPool>.me.DestoryObject(gameObject);
    }

    /// <summary>
    /// Leaves the wall hit effect and returns the bullet to the pool.
    /// </summary>
    public virtual void WallBomb(Collider2D other)
    {
        Bomb(BombWallEffect);
        Singleton<ObjectPool>.me.DestoryObject(gameObject);
    }

    /// <summary>
    /// An effect that hits in its turn (the rocket's blast) rolls its double hit anew, as
    /// BounceBulletBig's enemy effect does.
    /// </summary>
    protected void Bomb(string effect)
    {
        if (string.IsNullOrEmpty(effect))
        {
            return;
        }
        tempScale = Random.Range(1f, 1.3f);
        tempEffect = Singleton<ObjectPool>.me.InstancePrefab(effect, transform.position);
        tempEffect.transform.localScale = new Vector3(tempScale, tempScale, tempScale);
        HitCtrl hitCtrl = tempEffect.GetComponent<HitCtrl>();
        if (hitCtrl != null)
        {
            hitCtrl.Init();
        }
    }

    /// <summary>
    /// The wall's surface normal at the bullet, as a collision contact gives it: along the axis on
    /// which the bullet lies furthest outside the wall's bounds, pointing away from the wall.
    /// </summary>
    protected Vector2 WallNormal(Collider2D wall)
    {
        Bounds bounds = wall.bounds;
        Vector3 offset = transform.position - bounds.center;
        float outX = Mathf.Abs(offset.x) - bounds.extents.x;
        float outY = Mathf.Abs(offset.y) - bounds.extents.y;
        if (outX > outY)
        {
            return new Vector2(Mathf.Sign(offset.x), 0);
        }
        return new Vector2(0, Mathf.Sign(offset.y));
    }

    void OnTriggerEnter2D(Collider2D other)
    {
        // A bullet already returned to the pool this frame hits nothing more.
        if (!gameObject.activeInHierarchy)
        {
            return;
        }
        if (other.tag == "enemy")
        {
            other.SendMessage("Hit", GetComponent<Collider2D>(), SendMessageOptions.DontRequireReceiver);
            EnemyBomb(other);
            Singleton<TunerEventMgr>.me.DispatchEvent(EVENT_PROJECTILE_HIT, other.gameObject);
        }
        else if (other.tag == "wall" || other.tag == "top" || other.tag == "stopland")
        {
            WallBomb(other);
        }
    }

    /// <summary>
    /// Solid bullets (the bouncing ones) meet walls by collision rather than by trigger.
    /// </summary>
    void OnCollisionEnter2D(Collision2D collision)
    {
        OnTriggerEnter2D(collision.collider);
    }
}
