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
        Vector3 min = Startup.me.mainCamera.ScreenToWorldPoint(new Vector3(0, 0, 0));
        Vector3 max = Startup.me.mainCamera.ScreenToWorldPoint(new Vector3(Screen.width, Screen.height, 0));
        // The enemies are listed before the first hit, which may kill one and change the scene.
        foreach (Enemy enemy in Guard.LivingEnemies())
        {
            Vector3 pos = enemy.transform.position;
            if (pos.x >= min.x && pos.x <= max.x && pos.y >= min.y && pos.y <= max.y)
                enemy.SendMessage("Hit", shot, SendMessageOptions.DontRequireReceiver);
        }
    }
}
