/*
 * Bullet fired by the boss that reacts to what it hits. On hitting the player it spawns the
 * player-hit effect and returns itself to the pool. On hitting a wall it spawns the wall effect,
 * then a set of pooled burst bullets. Each burst bullet gets a direction and the enemy it is
 * credited to. Finally the bullet returns itself to the pool.
 */
using UnityEngine;

public class Boss1_Fire1_Bullet : MonoBehaviour {
    [HideInInspector]
    public Enemy enemy;
    public string WallBombBullet;
    public string PlayerBombEffect;
    public string WallBombEffect;
    public void PlayerBomb(Collider2D other) {
      Singleton<ObjectPool>.me.InstancePrefab(PlayerBombEffect,transform.position);
      Singleton<ObjectPool>.me.DestoryObject(gameObject);
    }
    public void WallBomb(Collider2D other) {
        Debug.Log(1111);
    Singleton<ObjectPool>.me.InstancePrefab(WallBombEffect, transform.position);
        // Every burst bullet takes the owning enemy from this bullet's EnemyGet, so its hits
        // are credited to that enemy.
        Burst(Vector3.up);
        Burst(-Vector3.up);
        Burst(-Vector3.left);
        Burst(Vector3.left);
        Burst(new Vector3(1, 1, 0));
        Burst(new Vector3(1, 1, 0));
        Burst(new Vector3(-1, -1, 0));
        Burst(new Vector3(1, -1, 0));
        Burst(new Vector3(1, 1, 0));
      // The bullet returns to the pool only after every Burst call, because Burst reads this
      // object's position and its EnemyGet.
      Singleton<ObjectPool>.me.DestoryObject(gameObject);
    }
    /// <summary>
    /// Takes a WallBombBullet from the pool at this bullet's current position and sets its Bullet
    /// direction to the given vector. The vector is passed as it is, so the diagonals have length
    /// √2 and the axis vectors length 1.
    /// </summary>
    void Burst(Vector3 direction) {
        Bullet bullet = Singleton<ObjectPool>.me.InstancePrefab(WallBombBullet, transform.position).GetComponent<Bullet>();
        bullet.direction = direction;
        bullet.GetComponent<EnemyGet>().enemy = GetComponent<EnemyGet>().enemy;
    }
 
  
}
