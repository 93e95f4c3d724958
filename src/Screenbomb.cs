using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The screen bomb (prefab function/ScreenBomb, one per player): Bomb hits every living enemy that
/// the main camera shows, with the game's own "Hit" message, so each takes the player's attack once.
/// </summary>
public class Screenbomb : MonoBehaviour
{
    private BoxCollider2D shot;

    void Awake()
    {
        // The collider only names the bomb as the hitter in Enemy.Hit; it takes no part in physics.
        shot = GetComponent<BoxCollider2D>();
        if (shot == null)
        {
            shot = gameObject.AddComponent<BoxCollider2D>();
            shot.enabled = false;
        }
    }

    public void Bomb()
    {
        Camera cam = Startup.me != null ? Startup.me.mainCamera : null;
        Vector3 min = Vector3.zero;
        Vector3 max = Vector3.zero;
        if (cam != null)
        {
            min = cam.ScreenToWorldPoint(new Vector3(0, 0, 0));
            max = cam.ScreenToWorldPoint(new Vector3(Screen.width, Screen.height, 0));
        }

        List<GameObject> targets = new List<GameObject>();
        GameObject[] enemys = GameObject.FindGameObjectsWithTag("enemy");
        for (int i = 0; i < enemys.Length; i++)
        {
            if (!enemys[i].activeInHierarchy)
                continue;
            Enemy enemy = enemys[i].GetComponent<Enemy>();
            if (enemy == null || !enemy.IsAlive)
                continue;
            Vector3 pos = enemys[i].transform.position;
            // Without a camera every enemy counts as on screen.
            if (cam != null && (pos.x < min.x || pos.x > max.x || pos.y < min.y || pos.y > max.y))
                continue;
            targets.Add(enemys[i]);
        }
        // Hit after the search: a hit may kill an enemy and change the scene.
        for (int i = 0; i < targets.Count; i++)
        {
            targets[i].SendMessage("Hit", shot, SendMessageOptions.DontRequireReceiver);
        }
    }
}
