/*
 * Marks where items of one type are collected. Two seconds after Start it registers its position
 * with CollectionPositionManager, and it plays its pick animation when event 10 reports an item of
 * its type.
 */
using UnityEngine;
using DG.Tweening;

public class CollectionTargetPoint : MonoBehaviour
{
    private Animator anim;
    public E_CollectionItemType type;

    void Awake()
    {
        anim = GetComponent<Animator>();


        Singleton<TunerEventMgr>.me.addEventCallBack(10, OnCollection, true);
    }

    void OnCollection(int id, object value )
    {
        // The event value is cast straight to the item type, so event 10 must carry an
        // E_CollectionItemType.
        if ((E_CollectionItemType) value != type || anim == null)
            return;
        anim.SetTrigger("pick");
    }

    void Start()
    {
        Invoke("AddCollectionTarget", 2);
    }
    public void AddCollectionTarget()
    {
        Vector3 v3 = transform.position;
        CollectionPositionManager.me.AddTarget(type, v3);
    }

    void Update()
    {

    }

    void OnDestroy()
    {
        Singleton<TunerEventMgr>.me.removeEventListener(10, OnCollection);
        CancelInvoke();
    }
}
