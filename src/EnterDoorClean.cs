/*
 * Destroys its game object when LevelManager raises OnEnterDoor.
 */
using UnityEngine;

public class EnterDoorClean : MonoBehaviour
{
    public virtual void OnEnable()
    {
        LevelManager.me.OnEnterDoor += OnEnterDoor;
    }

    void Start()
    {
    }

    void Update()
    {
    }

    public void OnEnterDoor()
    {
        // Skips the destroy if this component has already been destroyed.
        if (this != null)
            Destroy(gameObject);
    }

    public virtual void OnDestroy()
    {
        LevelManager.me.OnEnterDoor -= OnEnterDoor;
    }
}
