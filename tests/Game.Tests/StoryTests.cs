/*
 * Checks the story and guide flow by driving the booted game with command strings passed to Do. It
 * then reads dialog state through Get paths, the ConversationController and ConversationMask
 * singletons, the coin count and Pref3 flags. Each test starts with StartAndEnter, and the order
 * of clicks and waits matters because each step depends on the dialog the previous step left open.
 */
using Xunit;

/// <summary>Stories and guides: the intro chain with its callbacks, a guide action, the story or guide after a victory.</summary>
public class StoryTests : GameBoot
{
    [Fact]
    public void IntroChainRunsItsCallbacksGivesItsAwardsAndStoresItsKey()
    {
        StartAndEnter();
        // Two centre-screen taps, each followed by a short wait, advance the opening dialogue
        // until it ends.
        Do("click Startup.HidePhonePagePlayVideo true", "wait 1", "tap 540 960", "wait 0.5", "tap 540 960", "wait 0.5");
        Assert.Equal(1, Get("ConversationController.dialog.ID")); // 171-172 ended, its callback played story 1

        // The storage key is read here, before the final Skip closes the chain.
        Do("click ConversationController.Skip", "wait 4", "click ConversationController.Skip", "wait 0.5");
        Assert.Equal("PlayStoryStart", ConversationController.me.storageKey);
        Do("click ConversationController.Skip", "wait 0.5");

        Assert.Equal(1000, Datapool.me.Coin); // 500 + story 5's 200 + story 28's 300
        Assert.True(Pref3.GetBool("PlayStoryStart"));
        Assert.Equal(false, Get("ConversationController.IsConversationing"));
    }

    [Fact]
    public void ClickingTheGuideMaskCentreDoesItsAction()
    {
        StartAndEnter();
        StartAndEnter(); // past the first start: story 27 plays
        // Two taps, each with a wait, advance story 27 until the guide mask is showing.
        Do("tap 540 960", "wait 0.5", "tap 540 960", "wait 0.5");
        Assert.Equal(E_ConversationState.guidemask, ConversationMask.me.State);

        Do("click MaskCenter.Click", "wait 3");

        Assert.True(Startup.me.UI_LevelSelect.gameObject.activeSelf); // guide 1: to the level building
        Assert.True(Pref3.GetBool("PlayStoryStart"));
        Assert.Equal(E_ConversationState.hide, ConversationMask.me.State);
    }

    [Fact]
    public void AfterAVictoryTheLevelStoryComesBeforeTheGuide()
    {
        StartAndEnter();
        // Marking level 1 as passed, with a drop count set, gives CheckCondition a finished level
        // to react to.
        PlayerDataInfo.me.PassLevelNumber = 1;
        Datapool.me.LevelDrop_UpdatePart1Number = 1;

        // The first check plays the level story, and skipping it stores a flag suffixed with that
        // level number.
        Do("click ConversationController.CheckCondition", "click ConversationController.Skip");
        Assert.True(Pref3.GetBool("Outlevelstroyshowed1"));

        // With that flag now set, the next check moves on to the guide.
        Do("click ConversationController.CheckCondition");
        Assert.Equal(80, Get("ConversationController.dialog.ID"));
        Do("click ConversationController.Skip", "click ConversationController.CheckCondition");
        Assert.True(Pref3.GetBool("hasGuideShowed_0"));
        Assert.Equal(false, Get("ConversationController.IsConversationing"));
    }
}
