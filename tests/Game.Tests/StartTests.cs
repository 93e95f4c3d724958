using UnityEngine;
using Xunit;

/// <summary>The start: boot and load, and entering the game on a fresh save and again on that save.</summary>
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
        Pref3.Flush();

        StartAndEnter();

        Assert.Equal(777, Datapool.me.Coin);
        Assert.False(Startup.me.PhonePage.activeSelf);
        Assert.Equal(true, Get("ConversationController.IsConversationing"));
        Assert.Equal("PlayStoryStart", ConversationController.me.storageKey);
    }
}
