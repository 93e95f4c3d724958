/*
 * A pooled pickup worth Number that is returned to the pool destoryTime seconds after each enable.
 * It starts flashing at flashTime, turns semi-transparent 0.1 s later, and is destroyed outright
 * when LevelManager raises OnEnterDoor. OnDisable undoes the flash, so a reused instance starts
 * visible in its original color.
 */
using UnityEngine;

public class Coin : MonoBehaviour
{
    [Tooltip("面值")]
    public int Number = 1;
    public float flashTime = 60;
    public float destoryTime = 70;
    flash flash;
    SpriteRenderer render;
    Color color;
    Color originalColor;
    public float showtime = 0.16f;
    public float hidetime = 0.16f;

    void Awake()
    {
        render = GetComponent<SpriteRenderer>();
        // Captured once, so OnDisable can restore the color that Fade changes.
        originalColor = render.color;
    }

    void OnEnable()
    {
        LevelManager.me.OnEnterDoor += OnEnterDoor;
        Singleton<ObjectPool>.me.DestoryObject(gameObject, destoryTime);
        Invoke("Flash", flashTime);
    }
    void OnDisable()
    {
        LevelManager.me.OnEnterDoor -= OnEnterDoor;
        CancelInvoke();
        // Flash adds a new flash component each time it runs, so it is removed here before the
        // object goes back to the pool.
        if (flash != null) Destroy(flash);
        render.enabled = true;
        render.color = originalColor;
    }
    public void OnDestroy()
    {
        LevelManager.me.OnEnterDoor -= OnEnterDoor;
        CancelInvoke();
    }

    void OnPowerUp()
    {
        Singleton<ObjectPool>.me.DestoryObject(gameObject);
    }

    public void Flash()
    {
        flash = gameObject.AddComponent<flash>();
        flash.showtime = showtime;
        flash.hidetime = hidetime;
        Invoke("Fade", 0.1f);
    }

    public void Fade()
    {
        color = render.color;
        color.a = 0.7f;
        render.color = color;
    }

	void Update ()
    {
	}


    public void OnEnterDoor()
    {
        Destroy(gameObject);
    }
}
