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
        List<Enemy> found = LivingEnemies();
        found.RemoveAll(enemy => Distance(enemy) > Range);
        found.Sort((a, b) => Distance(a).CompareTo(Distance(b)));
        if (found.Count > count)
            found.RemoveRange(count, found.Count - count);
        return found;
    }

    float Distance(Enemy enemy)
    {
        return Vector2.Distance(transform.position, enemy.transform.position);
    }

    /// <summary>
    /// Every living enemy of the scene (tag "enemy"); Screenbomb hits those on screen.
    /// </summary>
    public static List<Enemy> LivingEnemies()
    {
        List<Enemy> found = new List<Enemy>();
        foreach (GameObject go in GameObject.FindGameObjectsWithTag("enemy"))
        {
            Enemy enemy = go.GetComponent<Enemy>();
            if (enemy != null && enemy.IsAlive)
                found.Add(enemy);
        }
        return found;
    }
}
