using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The game's event bus: listeners register a callback per event id and receive (id, value) when
/// that id is dispatched. A dispatch with a delay is queued as a DelayEvent and sent by Update
/// (Startup.Update, every frame) once Time.time reaches its TriggerTime. Clear (Startup.RestartGame)
/// drops every listener and every queued event.
/// </summary>
public class TunerEventMgr : Singleton<TunerEventMgr>
{
    private Dictionary<int, List<Action<int, object>>> listeners = new Dictionary<int, List<Action<int, object>>>();
    private List<DelayEvent> delayEvents = new List<DelayEvent>();

    /// <summary>
    /// With unique set, a callback already registered for this id is not added a second time;
    /// otherwise each call adds one more registration, and the callback runs once per registration.
    /// </summary>
    public void addEventCallBack(int id, Action<int, object> callBack, bool unique = false)
    {
        List<Action<int, object>> list;
        if (!listeners.TryGetValue(id, out list))
        {
            list = new List<Action<int, object>>();
            listeners.Add(id, list);
        }
        if (unique && list.Contains(callBack))
            return;
        list.Add(callBack);
    }

    /// <summary>
    /// Removes one registration of the callback for this id; unknown callbacks are ignored.
    /// </summary>
    public void removeEventListener(int id, Action<int, object> callBack)
    {
        List<Action<int, object>> list;
        if (listeners.TryGetValue(id, out list))
        {
            list.Remove(callBack);
        }
    }

    /// <summary>
    /// Sends the event to every listener of this id now, or after delay seconds of game time. The
    /// listeners called are those registered when the dispatch starts, so a listener may remove
    /// itself (or add others) while it runs.
    /// </summary>
    public void DispatchEvent(int id, object value, float delay = 0)
    {
        if (delay > 0)
        {
            delayEvents.Add(new DelayEvent { Id = id, Value = value, TriggerTime = Time.time + delay });
            return;
        }
        List<Action<int, object>> list;
        if (!listeners.TryGetValue(id, out list))
            return;
        foreach (Action<int, object> callBack in list.ToArray())
        {
            callBack(id, value);
        }
    }

    /// <summary>
    /// Sends the queued events whose time has come, in the order they were queued.
    /// </summary>
    public void Update()
    {
        if (delayEvents.Count == 0)
            return;
        List<DelayEvent> due = delayEvents.FindAll(e => Time.time >= e.TriggerTime);
        delayEvents.RemoveAll(e => Time.time >= e.TriggerTime);
        foreach (DelayEvent e in due)
        {
            DispatchEvent(e.Id, e.Value);
        }
    }

    public void Clear()
    {
        listeners.Clear();
        delayEvents.Clear();
    }
}
