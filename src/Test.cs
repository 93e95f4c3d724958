using Anima2D;
using UnityEngine;

public class Test : MonoBehaviour
{
    
    // Use this for initialization
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        ObjectPool.me.Update();
        // ObjectPool.me.Update is driven from this Update every frame; each left click spawns
        // "effect/bomb" at the world origin.
        if (Input.GetMouseButtonDown(0))
        {
            ObjectPool.me.InstancePrefab("effect/bomb", new Vector3(0, 0, 0));
        }
    }
}
