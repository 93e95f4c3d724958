using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The companion that a stone's Effect7 sets beside the player (prefab Guard/Guard1, which follows
/// the player through Guard1). Every FireInterval seconds it hits the nearest living enemy within
/// Range. A hit is the game's own "Hit" message to the enemy, as ChainBullet sends it, so it deals
/// the player's attack; DamageFix adds to it the way a bullet's HitCtrl.BulletDamageFix does.
/// </summary>
public class Guard : MonoBehaviour
{
    public float FireInterval = 1;
    public float DamageFix;
    public float Range = 10;

    private float lastFireTime;
    private HitCtrl hitCtrl;
    private BoxCollider2D shot;

    /// <summary>
    /// Enemies hit in one shot.
    /// </summary>
    protected virtual int ShotNumber
    {
        get { return 1; }
    }

    protected void Awake()
    {
        hitCtrl = GetComponent<HitCtrl>();
        if (hitCtrl == null)
        {
            hitCtrl = gameObject.AddComponent<HitCtrl>();
        }
        // The collider only names this guard as the hitter in Enemy.Hit; it takes no part in
        // physics.
        shot = GetComponent<BoxCollider2D>();
        if (shot == null)
        {
            shot = gameObject.AddComponent<BoxCollider2D>();
            shot.enabled = false;
        }
        lastFireTime = Time.time;
    }

    protected void Update()
    {
        if (FireInterval > 0 && Time.time >= lastFireTime + FireInterval)
        {
            lastFireTime = Time.time;
            Fire();
        }
    }

    void Fire()
    {
        List<Enemy> targets = FindTargets(ShotNumber);
        for (int i = 0; i < targets.Count; i++)
        {
            // Rolled again for every hit, as each bullet does.
            hitCtrl.Init();
            hitCtrl.BulletDamageFix += DamageFix;
            targets[i].gameObject.SendMessage("Hit", shot, SendMessageOptions.DontRequireReceiver);
        }
    }

    /// <summary>
    /// The living enemies within Range, nearest first, at most count of them.
    /// </summary>
    List<Enemy> FindTargets(int count)
    {
        List<Enemy> found = new List<Enemy>();
        List<float> distances = new List<float>();
        GameObject[] enemys = GameObject.FindGameObjectsWithTag("enemy");
        Vector2 from = new Vector2(transform.position.x, transform.position.y);
        for (int i = 0; i < enemys.Length; i++)
        {
            if (!enemys[i].activeInHierarchy)
                continue;
            Enemy enemy = enemys[i].GetComponent<Enemy>();
            if (enemy == null || !enemy.IsAlive)
                continue;
            float distance = Vector2.Distance(from, new Vector2(enemys[i].transform.position.x, enemys[i].transform.position.y));
            if (distance > Range)
                continue;
            int index = 0;
            while (index < distances.Count && distances[index] <= distance)
                index++;
            found.Insert(index, enemy);
            distances.Insert(index, distance);
        }
        if (found.Count > count)
            found.RemoveRange(count, found.Count - count);
        return found;
    }
}
