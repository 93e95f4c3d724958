/*
 * Each test gets its own temporary folder, resets StandIn.Engine onto it and adds a new
 * LevelManager component on its own GameObject; Dispose resets the engine again and removes the
 * folder. Row and Set build level rows through reflection, so BuildRooms can be driven with exact
 * room counts and enemy ids without reading a sheet. EnterLevel reads its row from
 * StaticDataHelper.me, and that test compares against the same row instead of fixed numbers. The
 * door and pause tests set the manager's state directly and count how often each event fires.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

/// <summary>
/// LevelManager: the room map of a level row, moving through a door, and the pause state.
/// A room's own entry (player, backdrop prefab, walls) is Room's part and needs the whole game;
/// where a call reaches it, these tests look only at what LevelManager did before it.
/// </summary>
public class LevelManagerTests : IDisposable
{
    /// <summary>
    /// A GUID suffix gives each test instance its own folder, so two instances do not share save
    /// files.
    /// </summary>
    readonly string temp = Path.Combine(Path.GetTempPath(), "battle-" + Guid.NewGuid().ToString("N"));
    readonly LevelManager manager;

    public LevelManagerTests()
    {
        Directory.CreateDirectory(temp);
        // Reset runs before AddComponent so the manager is created against this test's folder.
        StandIn.Engine.Reset(temp);
        manager = new GameObject("LevelManager").AddComponent<LevelManager>();
    }

    public void Dispose()
    {
        StandIn.Engine.Reset(temp);
        // Deletion is best effort: an IOException, such as one from a file still held open, is
        // swallowed so cleanup does not fail the test.
        try { Directory.Delete(temp, true); } catch (IOException) { }
    }

    /// <summary>
    /// The row's private fields are written by name, so each name must match the generated class
    /// exactly; otherwise GetField returns null and the SetValue call throws.
    /// </summary>
    static EasyExcelGenerated.level Row(int rooms, int idxStart, int idxEnd, int bossId)
    {
        var row = new EasyExcelGenerated.level();
        Set(row, "_RoomNumber", rooms);
        Set(row, "_RoomIdxStart", idxStart);
        Set(row, "_RoomIdxEnd", idxEnd);
        Set(row, "_BossId", bossId);
        return row;
    }

    static void Set(object row, string field, int value)
    {
        row.GetType().GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(row, value);
    }

    [Fact]
    public void BuildRoomsLinksTheRowsRoomsInASerpentineEndingInTheBossRoom()
    {
        // Row(5, 2, 4, 7) asks for five rooms, where ordinary rooms use enemy ids 2 to 4 and the
        // boss room uses id 7.
        manager.BuildRooms(Row(5, 2, 4, 7));
        var rooms = manager.RoomList;

        Assert.Equal(5, rooms.Count);
        Assert.Equal(5, manager.battleRoomNumber);
        Assert.Equal(new[] { "0_0", "1_0", "2_0", "2_1", "1_1" }, rooms.Select(r => GUtil.GetPos(r.x, r.y)));
        // Each room is linked to the one before and after it only: (1,1) sits above (1,0) unlinked.
        Assert.Same(rooms[1], rooms[0].Right);
        Assert.Same(rooms[0], rooms[1].Left);
        Assert.Same(rooms[3], rooms[2].Up);
        Assert.Same(rooms[2], rooms[3].Down);
        Assert.Same(rooms[4], rooms[3].Left);
        Assert.Same(rooms[3], rooms[4].Right);
        Assert.Null(rooms[1].Up);
        Assert.Null(rooms[4].Down);
        Assert.Null(rooms[0].Left);

        // With a boss id above zero, only the last room becomes the Boss room and takes its start
        // id from _BossId; every other room uses the room path with the row's start and end ids.
        Assert.All(rooms.Take(4), r => Assert.Equal(E_RoomType.enemy, r.roomType));
        Assert.Equal(E_RoomType.Boss, rooms[4].roomType);
        var first = (Level_Wave)rooms[0];
        Assert.Equal(new[] { "roomenemy/room" }, first.enemyPathList);
        Assert.Equal(new[] { 2 }, first.enemyPathStartIdList);
        Assert.Equal(new[] { 4 }, first.enemyPathEndIdList);
        var boss = (Level_Wave)rooms[4];
        Assert.Equal(new[] { "roomenemy/boss" }, boss.enemyPathList);
        Assert.Equal(new[] { 7 }, boss.enemyPathStartIdList);
    }

    [Fact]
    public void ARowWithoutABossHasOnlyEnemyRooms()
    {
        // A boss id of 0 counts as no boss, so even the last room stays an enemy room.
        manager.BuildRooms(Row(2, 1, 1, 0));
        Assert.Equal(2, manager.RoomList.Count);
        Assert.All(manager.RoomList, r => Assert.Equal(E_RoomType.enemy, r.roomType));
    }

    [Fact]
    public void EnterLevelBuildsTheMapOfTheSheetRow()
    {
        EasyExcelGenerated.level row = StaticDataHelper.me.GetLevelData(1);
        // Any exception thrown while the first room is entered is caught and dropped, so the
        // assertions below still run.
        Record.Exception(() => manager.EnterLevel(1));

        Assert.Equal(1, manager.CurrentLevelId);
        // The expected count is never below one, so a row with zero rooms still yields one room.
        Assert.Equal(Math.Max(1, row.RoomNumber), manager.RoomList.Count);
        Assert.Equal(row.BossId > 0 ? E_RoomType.Boss : E_RoomType.enemy, manager.RoomList.Last().roomType);
        Assert.Same(manager.RoomList[0], manager.currentRoom);
        Assert.Null(manager.LastRoom);
        // A fresh entry starts with no previous room and no rooms done.
        Assert.Equal(0, manager.doneRoom);
    }

    [Fact]
    public void EnterDoorMovesToTheNeighbourAndRaisesOnEnterDoor()
    {
        manager.BuildRooms(Row(3, 1, 1, 0));
        var rooms = manager.RoomList;
        // The test sets currentRoom itself so EnterDoor starts from the first room without
        // entering it.
        manager.currentRoom = rooms[0];
        int entered = 0;
        manager.OnEnterDoor += () => entered++;

        // No room above the first one: nothing happens.
        manager.EnterDoor(E_DoorDirection.up);
        Assert.Same(rooms[0], manager.currentRoom);
        Assert.Equal(0, entered);

        // Moving right reaches the new room's entry, so its exception is caught; the move and the
        // event are checked as they were set before it.
        Record.Exception(() => manager.EnterDoor(E_DoorDirection.right));
        Assert.Same(rooms[1], manager.currentRoom);
        Assert.Same(rooms[0], manager.LastRoom);
        // The new room's from field records the room the player came from.
        Assert.Same(rooms[0], rooms[1].from);
        Assert.Equal(1, entered);
    }

    [Fact]
    public void PauseStopsTheClockAndResumeRestartsIt()
    {
        int paused = 0, resumed = 0;
        manager.OnPause += () => paused++;
        manager.OnResume += () => resumed++;
        // Half a second is run first so Time.time is above zero and PauseTime holds a real moment.
        StandIn.Engine.Run(0.5f);

        // Pause is called twice to show that a second call does not raise OnPause again.
        manager.Pause();
        manager.Pause();
        Assert.True(manager.IsPause);
        Assert.Equal(1, paused);
        Assert.Equal(Time.time, manager.PauseTime);
        Assert.Equal(0f, Time.timeScale);
        // While paused, timeScale is 0, so another half second of engine time leaves Time.time at
        // pausedAt.
        float pausedAt = Time.time;
        StandIn.Engine.Run(0.5f);
        Assert.Equal(pausedAt, Time.time);

        // Resume also fires once for two calls and puts timeScale back to 1, after which time
        // advances again.
        manager.Resume();
        manager.Resume();
        Assert.False(manager.IsPause);
        Assert.Equal(1, resumed);
        Assert.Equal(1f, Time.timeScale);
        StandIn.Engine.Run(0.5f);
        Assert.True(Time.time > pausedAt);
    }
}
