/*
 * Bee that explodes on a timer. Start schedules DoExplosion after LateExplosion seconds, and OnDie
 * cancels that. DoExplosion plays a sound and spawns an explosion credited to the die event's
 * enemy. It then schedules Award after one second, hides the bee and schedules its return to the
 * pool after five seconds.
 */
using DG.Tweening;
using UnityEngine;

public class ExplosionBee : MonoBehaviour {
    [HideInInspector]
    public EnemyDieEvent dieEvent;
    [Tooltip("延迟爆炸时间")]
    public float LateExplosion = 2;
    GameObject effect;

    void Awake()
    {
        dieEvent = GetComponent<EnemyDieEvent>();
    }

    void Start () {
        Invoke("DoExplosion", LateExplosion);
    }

    void Update () {
    }
    public void OnDie()
    {
        // Only the explosion is cancelled.
        CancelInvoke("DoExplosion");
    }
    void DoExplosion()
    {
        GUtil.playSound("explosion");
        effect = Singleton<ObjectPool>.me.InstancePrefab("effect/explosion", transform.position,Quaternion.Euler(0,0,0));
        // The explosion's damage is credited through EnemyGet to the enemy recorded by
        // EnemyDieEvent.
        effect.GetComponent<EnemyGet>().enemy=dieEvent.enemy;
        Invoke("Award", 1);
        gameObject.SetActive(false);
        Singleton<ObjectPool>.me.DestoryObject(this.gameObject, 5);
    }

    public void Award()
    {
        dieEvent.enemy.Award();
    }
}
