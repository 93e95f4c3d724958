/*
 * Breakable ground: Broken acts only while this sits above the player, and after 0.01 seconds it
 * destroys itself and spawns a pooled "effect/broken" at its position.
 */
using DG.Tweening;
using SPool;
using System;
using UnityEngine;

public class LandBroken : MonoBehaviour
{

    private GameObject tempEffect;

    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    public void Broken(UnityEngine.Object other)
    {
        if (transform.position.y > Player.me.transform.position.y)
        {
            Invoke("DoBroken", 0.01f);

        }
    }

    public void DoBroken()
    {

        Destroy(gameObject);
        tempEffect = Singleton<ObjectPool>.me.InstancePrefab("effect/broken", transform.position, Quaternion.Euler(0, 0, 0));

    }

}
