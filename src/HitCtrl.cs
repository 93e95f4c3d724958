/*
 * Tracks one damage instance. Init resets the damage bonus and rolls the double-hit chance, and
 * the first Hit on a double instance fires EVENT_DOUBLEHIT.
 */
using UnityEngine;

public class HitCtrl : MonoBehaviour
{
    public float BulletDamageFix;
    public bool IsHited;
    public bool IsDouble;
    void Start()
    {

    }

    public void Hit()
    {
        if (!IsHited && IsDouble)
        {
            Singleton<TunerEventMgr>.me.DispatchEvent(TunerEvent.EVENT_DOUBLEHIT, gameObject);
        }
        IsHited = true;
    }

    public void Init()
    {
        BulletDamageFix = 0;
        IsDouble = GUtil.RandomBool(Player.me.AttrData.DoubleHitRate);
        IsHited = false;
    }

    void Update()
    {

    }
}
