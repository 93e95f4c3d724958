using System;
using Xunit;

/// <summary>The daily reset: TimeCompare asks the time server (the local stand-in) through WWW on entering the game.</summary>
public class DailyResetTests : GameBoot
{
    /// <summary>Enters once (the first day), then marks some of the day's use.</summary>
    void FirstDayUsed()
    {
        StartAndEnter();
        Assert.NotEqual(0L, Datapool.me.LastSavedTime);
        Assert.Equal(1, Datapool.me.DailySignIn);
        Datapool.me.DimondConvertCoinNeedDimond = 40;
        Datapool.me.DailySell1State = 1;
        Datapool.me.AlreadySign = true;
    }

    [Fact]
    public void ANewDayResetsTheDailyValues()
    {
        FirstDayUsed();
        Datapool.me.LastSavedTime -= TimeSpan.TicksPerDay;
        Pref3.Flush();

        StartAndEnter();

        Assert.Equal(2, Datapool.me.DailySignIn);
        Assert.Equal(20, Datapool.me.DimondConvertCoinNeedDimond);
        Assert.Equal(0, Datapool.me.DailySell1State);
        Assert.False(Datapool.me.AlreadySign);
        Assert.True(Startup.me.ShopNewIcon.activeSelf);
    }

    [Fact]
    public void TheSameDayResetsNothing()
    {
        FirstDayUsed();
        Pref3.Flush();

        StartAndEnter();

        Assert.Equal(1, Datapool.me.DailySignIn);
        Assert.Equal(40, Datapool.me.DimondConvertCoinNeedDimond);
        Assert.Equal(1, Datapool.me.DailySell1State);
    }
}
