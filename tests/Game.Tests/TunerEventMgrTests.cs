/*
 * Exercises TunerEventMgr on a fresh instance for each test. Listeners are delegates added per
 * event id, and each one writes its name, the id and the value into calls. The asserts therefore
 * check both which listeners ran and in what order. Delayed dispatches are driven by advancing the
 * StandIn engine clock and then calling Update.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Xunit;

/// <summary>
/// The event bus: a dispatched event reaches each listener of its id and no other, a removed
/// listener is not called, Clear drops every listener and queued event.
/// </summary>
public class TunerEventMgrTests
{
    readonly TunerEventMgr events = new TunerEventMgr();
    readonly List<string> calls = new List<string>();

    public TunerEventMgrTests()
    {
        // Each test also starts GameBoot with a temp folder of its own, made unique by a new Guid.
        GameBoot.NewProcess(Path.Combine(Path.GetTempPath(), "events-" + Guid.NewGuid().ToString("N")));
    }

    Action<int, object> Listener(string name)
    {
        // A null value prints as empty, which is why the self-removal test expects "b:5:".
        return (id, value) => calls.Add(name + ":" + id + ":" + value);
    }

    [Fact]
    public void DispatchReachesEachListenerOfItsIdOnly()
    {
        events.addEventCallBack(2, Listener("a"));
        events.addEventCallBack(2, Listener("b"));
        events.addEventCallBack(3, Listener("c"));

        events.DispatchEvent(2, "hit");

        Assert.Equal(new[] { "a:2:hit", "b:2:hit" }, calls);
    }

    [Fact]
    public void RemovedListenerIsNotCalled()
    {
        Action<int, object> a = Listener("a");
        events.addEventCallBack(4, a);
        events.addEventCallBack(4, Listener("b"));
        events.removeEventListener(4, a);

        events.DispatchEvent(4, 1);

        Assert.Equal(new[] { "b:4:1" }, calls);
    }

    [Fact]
    public void ListenerMayRemoveItselfWhileCalled()
    {
        Action<int, object> once = null;
        // The expected calls show that b still runs in the same dispatch after once removes
        // itself, and that once is absent from the second dispatch.
        once = (id, value) => { calls.Add("once"); events.removeEventListener(5, once); };
        events.addEventCallBack(5, once);
        events.addEventCallBack(5, Listener("b"));

        events.DispatchEvent(5, null);
        events.DispatchEvent(5, null);

        Assert.Equal(new[] { "once", "b:5:", "b:5:" }, calls);
    }

    [Fact]
    public void UniqueRegistrationIsNotDoubled()
    {
        Action<int, object> a = Listener("a");
        events.addEventCallBack(10, a, true);
        // Passing true asks for unique registration, so this second add of the same delegate is
        // ignored and one dispatch gives one call.
        events.addEventCallBack(10, a, true);

        events.DispatchEvent(10, 0);

        Assert.Single(calls);
    }

    [Fact]
    public void DelayedEventIsSentByUpdateWhenDue()
    {
        events.addEventCallBack(9, Listener("a"));
        events.DispatchEvent(9, "late", 0.5f);

        // 0.4 seconds is still short of the 0.5 delay, so Update sends nothing yet.
        StandIn.Engine.Run(0.4f);
        events.Update();
        Assert.Empty(calls);

        StandIn.Engine.Run(0.2f);
        events.Update();
        // After 0.2 more seconds, 0.6 have passed and the event fires; this second Update shows it
        // is not sent again.
        events.Update();
        Assert.Equal(new[] { "a:9:late" }, calls);
    }

    [Fact]
    public void ClearDropsListenersAndQueuedEvents()
    {
        events.addEventCallBack(0, Listener("a"));
        events.addEventCallBack(7, Listener("b"));
        events.DispatchEvent(0, null, 0.1f);

        events.Clear();
        events.DispatchEvent(0, null);
        events.DispatchEvent(7, null);
        // The clock passes the 0.1 delay of the event queued before Clear, yet Update sends
        // nothing because Clear dropped it.
        StandIn.Engine.Run(0.2f);
        events.Update();

        Assert.Empty(calls);
    }
}
