/*
 * Each test resets StandIn.Engine, listens for EVENT_PROJECTILE_HIT on the TunerEventMgr singleton
 * and removes that listener in Dispose. Touch delivers OnTriggerEnter2D by SendMessage and then
 * runs the event manager's Update, so any hit event raised reaches OnHit before the asserts.
 * RecordingBullet overrides both bomb methods to log which one ran, while the last test uses a
 * plain PlayerBullet to see it destroyed.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

/// <summary>
/// PlayerBullet's trigger routing: an enemy gets EnemyBomb and the projectile-hit event 5, a wall
/// gets WallBomb, anything else nothing.
/// </summary>
public class PlayerBulletTests : IDisposable
{
    /// <summary>
    /// Each bomb call is appended to last as kind and collider name, so an unexpected second call
    /// shows up in the string.
    /// </summary>
    class RecordingBullet : PlayerBullet
    {
        public string last = "";
        public override void EnemyBomb(Collider2D other) { last += "enemy:" + other.name; }
        public override void WallBomb(Collider2D other) { last += "wall:" + other.name; }
    }

    readonly string temp = Path.Combine(Path.GetTempPath(), "bullet-" + Guid.NewGuid().ToString("N"));
    int hits;
    object hitValue;

    public PlayerBulletTests()
    {
        Directory.CreateDirectory(temp);
        StandIn.Engine.Reset(temp);
        Singleton<TunerEventMgr>.me.addEventCallBack(PlayerBullet.EVENT_PROJECTILE_HIT, OnHit);
    }

    public void Dispose()
    {
        // The event manager is a shared singleton, so a listener left behind would count hits in
        // later tests.
        Singleton<TunerEventMgr>.me.removeEventListener(PlayerBullet.EVENT_PROJECTILE_HIT, OnHit);
        StandIn.Engine.Reset(temp);
        try { Directory.Delete(temp, true); } catch (IOException) { }
    }

    /// <summary>
    /// Counts hits and keeps the last value, which the enemy test expects to be the enemy's
    /// GameObject.
    /// </summary>
    void OnHit(int id, object value)
    {
        hits++;
        hitValue = value;
    }

    static Collider2D Target(string name, string tag)
    {
        var go = new GameObject(name);
        go.tag = tag;
        // The tag decides where the bullet routes the hit; the name only appears in the log.
        return go.AddComponent<BoxCollider2D>();
    }

    static void Touch(PlayerBullet bullet, Collider2D other)
    {
        bullet.gameObject.SendMessage("OnTriggerEnter2D", other, SendMessageOptions.DontRequireReceiver);
        Singleton<TunerEventMgr>.me.Update();
    }

    [Fact]
    public void AnEnemyGetsEnemyBombAndTheHitEvent()
    {
        var bullet = new GameObject("bullet").AddComponent<RecordingBullet>();
        Collider2D bat = Target("bat", "enemy");

        Touch(bullet, bat);

        Assert.Equal("enemy:bat", bullet.last);
        Assert.Equal(1, hits);
        Assert.Same(bat.gameObject, hitValue);
    }

    [Fact]
    public void AWallGetsWallBombAndNoHitEvent()
    {
        var bullet = new GameObject("bullet").AddComponent<RecordingBullet>();

        Touch(bullet, Target("left", "wall"));
        // An Untagged collider is ignored, so nothing is appended after the wall entry.
        Touch(bullet, Target("bullet2", "Untagged"));

        Assert.Equal("wall:left", bullet.last);
        Assert.Equal(0, hits);
    }

    [Fact]
    public void ThePlainBulletIsRemovedOnAWall()
    {
        var bullet = new GameObject("bullet").AddComponent<PlayerBullet>();

        // For the plain bullet a collider tagged top counts as a wall; one engine Step lets the
        // destroy take effect, and a destroyed Unity object compares equal to null.
        Touch(bullet, Target("top", "top"));
        StandIn.Engine.Step();

        Assert.True(bullet == null);
    }
}
