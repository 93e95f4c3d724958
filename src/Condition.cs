/*
 * Each Condition subclass subscribes a callback to one numbered TunerEventMgr event, removes it in
 * OnDestroy, and on that event calls DoEffect, which passes control to the owning Stone's
 * roll-and-apply logic. Stone adds the subclass and sets stone and Number. Only Condition1 reads
 * Number, and Condition1 and Condition4 also inspect the event payload before triggering.
 */
using JetBrains.Annotations;
using UnityEngine;

public class Condition : MonoBehaviour
{
    /// <summary>
    /// This is the threshold that Condition1 compares with the hit's FireIndexNumber. The other
    /// subclasses ignore it.
    /// </summary>
    public float Number;
    public Stone stone;

    //给基类一个方法：使用它的效果
    public void DoEffect()
    {
        // Stone.DoEffect still rolls its probability, so a met condition does not always apply the
        // effects.
        stone.DoEffect();
    }
}

public class Condition1 : Condition
{
    void Start()
    {
        Singleton<TunerEventMgr>.me.addEventCallBack(2, EventCallBack);
        
       
    }
    void Update()
    {

    }

    public void EventCallBack(int id, object value)
    {
        // The event 2 payload must be an EnemyHited, because the as-cast yields null for anything
        // else. With Number 3, hits whose FireIndexNumber is 3 or more trigger, while 1 and 2 do
        // not.
        if ((value as EnemyHited).FireIndexNumber >= Number)
        {
            DoEffect();
        }
    }
    public void OnDestroy()
    {
        Singleton<TunerEventMgr>.me.removeEventListener(2, EventCallBack);
    }
}








/// <summary>
/// 
/// 主角的投射物 击中 
/// </summary>
public class Condition2 : Condition
{
    void Start()
    {
        Singleton<TunerEventMgr>.me.addEventCallBack(5, EventCallBack);
    }
    void Update()
    {

    }

    public void EventCallBack(int id, object value)
    {
        DoEffect();
    }
    public void OnDestroy()
    {
        Singleton<TunerEventMgr>.me.removeEventListener(5, EventCallBack);
    }
}


/// <summary>
/// 
///  连击
/// </summary>
public class Condition3 : Condition
{
    void Awake()
    {
        // This subscribes in Awake, which Unity runs inside AddComponent, so the callback is
        // registered before Stone.GetCondition assigns stone. The other subclasses wait until
        // Start.
        Singleton<TunerEventMgr>.me.addEventCallBack(3, EventCallBack);
    }
    void Update()
    {

    }

    public void EventCallBack(int id, object value)
    {
        DoEffect();
    }

    public void OnDestroy()
    {
        Singleton<TunerEventMgr>.me.removeEventListener(3, EventCallBack);
    }
}

public class Condition4 : Condition
{
    void Start()
    {
        Singleton<TunerEventMgr>.me.addEventCallBack(4, EventCallBack);
    }
    void Update()
    {

    }

    public void EventCallBack(int id, object value)
    {
        Debug.Log("Double Hurt");
        // The event 4 payload is a GameObject. Only one that carries an RpgEffect with
        // IsDispatchEvent set triggers the effects.
        var effect = (value as GameObject).GetComponent<RpgEffect>();
        if (effect != null && effect.IsDispatchEvent)
        {
            DoEffect();
        }
    }
    public void OnDestroy()
    {
        Singleton<TunerEventMgr>.me.removeEventListener(4, EventCallBack);
    }
}
public class Condition5 : Condition
{
    void Start()
    {
        Singleton<TunerEventMgr>.me.addEventCallBack(0, EventCallBack);
    }
    void Update()
    {

    }

    public void EventCallBack(int id, object value)
    {
        DoEffect();
    }
    public void OnDestroy()
    {
        Singleton<TunerEventMgr>.me.removeEventListener(0, EventCallBack);
    }
}


/// <summary>
/// 闪避
/// </summary>
public class Condition6 : Condition
{
    void Start()
    {
        Singleton<TunerEventMgr>.me.addEventCallBack(7, EventCallBack);
    }
    void Update()
    {

    }

    public void EventCallBack(int id, object value)
    {
        DoEffect();
    }
    public void OnDestroy()
    {
        Singleton<TunerEventMgr>.me.removeEventListener(7, EventCallBack);
    }
}
