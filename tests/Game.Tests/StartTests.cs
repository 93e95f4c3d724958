/*
 * StartAndEnter boots the game on the test's save and enters it, and calling it twice compares a
 * first start with a returning one. The example and test scenes are started with Boot.Start
 * instead; for the example scene Console.Out is captured so its log can be read.
 */
using System;
using System.IO;
using StandIn;
using UnityEngine;
using Xunit;

/// <summary>The start: boot and load, and entering the game on a fresh save and again on that save; the example and
/// test scenes.</summary>
public class StartTests : GameBoot
{
    [Fact]
    public void FirstStartSetsUpTheSaveAndShowsThePhone()
    {
        StartAndEnter();

        Assert.Equal(500, Datapool.me.Coin);
        Assert.True(Datapool.me.GetGunHave(1));
        Assert.Equal(1, Datapool.me.GetGunLevel(1));
        Assert.Equal(2, Datapool.me.GetGunStar(1));
        Assert.Equal(1, PlayerDataInfo.me.SelectActorId);
        Assert.Equal(20, Datapool.me.UpdatePart1);
        Assert.True(Startup.me.PhonePage.activeSelf);
    }

    [Fact]
    public void ReturningPlayerKeepsTheSaveAndPlaysTheWelcomeStory()
    {
        StartAndEnter();
        Datapool.me.Coin = 777;
        // Flush writes 777 before the second start, which must keep that value instead of setting
        // up a new save.
        Pref3.Flush();

        StartAndEnter();

        Assert.Equal(777, Datapool.me.Coin);
        Assert.False(Startup.me.PhonePage.activeSelf);
        Assert.Equal(true, Get("ConversationController.IsConversationing"));
        Assert.Equal("PlayStoryStart", ConversationController.me.storageKey);
    }

    [Fact]
    public void TheExampleSceneListsEachSheetWithItsRowsOnce()
    {
        var output = new StringWriter();
        var console = Console.Out;
        Console.SetOut(output);
        // Console.Out is restored in finally, so a failing boot does not leave later output
        // captured.
        try { NewProcess(Saves); Boot.Start(Saves, true, "example"); Engine.Run(1); }
        finally { Console.SetOut(console); }

        var lines = output.ToString().Split('\n');
        Assert.Single(lines, l => l.StartsWith("GUI: Loaded ") && l.EndsWith(" sheets:"));
        // Each line must appear exactly once, so neither the sheet list nor the gun sheet's entry
        // may be printed twice.
        Assert.Single(lines, l => l == "GUI: Sheet Name: gun  RowData Class: gun  Rows: 6");
    }

    [Fact]
    public void TheTestSceneDropsABombAtATap()
    {
        NewProcess(Saves);
        Boot.Start(Saves, true, "test");
        // No pooled item exists until the tap; the tap at 540, 960 spawns one with the bomb effect
        // path.
        Assert.Null(Get("PoolItem"));

        Do("tap 540 960");
        Assert.Equal("effect/bomb", Get("PoolItem.path"));
    }
}
