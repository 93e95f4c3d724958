/*
 * Pooled enemy bullet. PlayerBomb and WallBomb each spawn their effect prefab at the bullet's
 * position, then return the bullet to the pool.
 */
using UnityEngine;

public class EnemyBullet : MonoBehaviour {
  [HideInInspector]
  public Enemy enemy;
	public string PlayerBombEffect;
    public string WallBombEffect;
  public void PlayerBomb(Collider2D other) {
		Singleton<ObjectPool>.me.InstancePrefab(PlayerBombEffect,transform.position);
      Singleton<ObjectPool>.me.DestoryObject(gameObject);
  }
  public void WallBomb(Collider2D other) {
    Singleton<ObjectPool>.me.InstancePrefab(WallBombEffect, transform.position);
    Singleton<ObjectPool>.me.DestoryObject(gameObject);
  }
}
