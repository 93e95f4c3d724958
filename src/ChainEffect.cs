/*
 * Shrinks a chain line to nothing along z after a delay, with a point effect at its position, then
 * returns both to the pool.
 */
using UnityEngine;
using DG.Tweening;
public class ChainEffect : MonoBehaviour
{
    public float speed = 30;
    GameObject Point;
    public float timeFix = 1;
    public float delay;
    void Start()
    {
    }

    public void Small()
    {
        Invoke("DoSmall", delay);
    }
    public void DoSmall()
    {
        Point = Singleton<ObjectPool>.me.InstancePrefab("effect/chain_point", transform.position);
        var time = GetSmallTime();
        transform.DOScaleZ(0, time).SetEase(Ease.Linear);
        // CancelInvoke clears any pending call before the removal is scheduled.
        CancelInvoke();
        Invoke("DestoryMe", time+0.07f);
    }

    public float GetSmallTime()
    {
        // The time is the z length over speed over timeFix, e.g. 3 / 30 / 1.5 ≈ 0.067 seconds.
        return transform.localScale.z / speed/timeFix;
    }
    public void DestoryMe()
    {
        Singleton<ObjectPool>.me.DestoryObject(Point);
        Singleton<ObjectPool>.me.DestoryObject(gameObject);
    }

    void OnDestroy()
    {
        CancelInvoke();
    }
    void Update()
    {

    }
}
