/*
 * Each test resets StandIn.Engine on its own temporary folder, puts a MoveToTargetBySpeed on a new
 * GameObject and advances engine time with Run to check the position and how often OnComplete
 * fires. The first test traces a walk of 3 units at 2 units per second, and the second stops a
 * walk partway.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

/// <summary>
/// MoveToTargetBySpeed walks to its target in distance / speed seconds of frames and raises
/// OnComplete once on arrival.
/// </summary>
public class MoveToTargetBySpeedTests
{
    [Fact]
    public void ReachesTargetInDistanceOverSpeedAndCompletesOnce()
    {
        StandIn.Engine.Reset(Path.Combine(Path.GetTempPath(), "move-" + Guid.NewGuid().ToString("N")));
        GameObject go = new GameObject("walker");
        go.transform.position = new Vector3(1, 2, 0);
        MoveToTargetBySpeed mover = go.AddComponent<MoveToTargetBySpeed>();
        int completed = 0;
        mover.OnComplete += () => completed++;

        // 3 units at 2 units per second: 1.5 seconds.
        mover.DOMove(new Vector3(4, 2, 0), 2);

        StandIn.Engine.Run(1.4f);
        Assert.Equal(0, completed);
        // After 1.4 s of the 1.5 s walk the walker has covered about 2.8 units, so x is near 3.8
        // and y stays unchanged.
        Assert.InRange(go.transform.position.x, 3.6f, 3.9f);
        Assert.Equal(2f, go.transform.position.y);

        // Another 0.2 s passes the 1.5 s mark, so the walker lands exactly on x = 4 and completes
        // once; later frames neither move it nor fire the event again.
        StandIn.Engine.Run(0.2f);
        Assert.Equal(1, completed);
        Assert.Equal(4f, go.transform.position.x);

        StandIn.Engine.Run(1f);
        Assert.Equal(1, completed);
        Assert.Equal(4f, go.transform.position.x);
    }

    [Fact]
    public void StopHaltsTheWalkWithoutCompleting()
    {
        StandIn.Engine.Reset(Path.Combine(Path.GetTempPath(), "move-" + Guid.NewGuid().ToString("N")));
        GameObject go = new GameObject("walker");
        MoveToTargetBySpeed mover = go.AddComponent<MoveToTargetBySpeed>();
        int completed = 0;
        mover.OnComplete += () => completed++;

        // Ten units at 1 unit per second would take 10 s, so Stop after 1 s freezes x partway and
        // OnComplete does not fire.
        mover.DOMove(new Vector3(10, 0, 0), 1);
        StandIn.Engine.Run(1f);
        mover.Stop();
        float x = go.transform.position.x;
        StandIn.Engine.Run(1f);

        Assert.Equal(x, go.transform.position.x);
        Assert.Equal(0, completed);
    }
}
