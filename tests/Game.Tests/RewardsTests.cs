/*
 * The tests script the prepare page through GameBoot: a day one sign-in, a mission claimed once
 * UnLockAllLevel has met its goal, and an achievement claim. Each test checks Datapool and
 * PlayerDataInfo before and after the claim, and the sign-in test restarts to see that the claim
 * is kept.
 */
using System.Linq;
using Xunit;

/// <summary>Sign-in rewards, missions and achievements.</summary>
public class RewardsTests : GameBoot
{
    [Fact]
    public void DayOneSignInPaysOnceAndStaysClaimedAfterARestart()
    {
        EnterPastFirstStart();
        Do("click Startup.SignIn", "click SignUp.SignIn 0");
        // The starting 20 junior fragments plus the day one reward of 300 make 320.
        Assert.Equal(320, Datapool.me.UpdatePart1);
        Assert.Equal("Day 1 reward: Junior Fragments x300", Startup.me.ErrorInfo.TextList[0].GetComponent<UnityEngine.UI.Text>().text);
        // Once the reward is claimed, the sign icon's animation stops.
        Assert.False(Startup.me.UI_Prepare.GetComponent<PrepareUI>().SignIcon.isPlaying);

        // After a restart the first day shows its tick and no current day background, and opening
        // the page pays nothing more.
        StartAndEnter();
        Do("click Startup.SignIn");
        var day1 = Startup.me.UI_SignUp.GetComponent<SignUp>().ItemList[0];
        Assert.True(day1.Find("gou").gameObject.activeSelf);
        Assert.False(day1.Find("CurrentDaybg").gameObject.activeSelf);
        Assert.True(Datapool.me.AlreadySign);
        Assert.Equal(320, Datapool.me.UpdatePart1);
    }

    [Fact]
    public void AMissionIsRefusedUntilDoneThenPaysAndMovesOn()
    {
        EnterPastFirstStart();
        var mission = Startup.me.UI_Prepare.GetComponent<PrepareUI>().mission;
        Do("click Mission.OpenDialog");
        // Before any level is passed, opening the dialog does nothing.
        Assert.False(mission.RewardDialog.activeSelf);

        // Init is clicked again after UnLockAllLevel so the mission reads the new progress.
        Do("click ZuoBiQi.UnLockAllLevel", "click Mission.Init", "click Mission.OpenDialog");
        Assert.True(mission.RewardDialog.activeSelf);
        Do("click Mission.GetMissionReward");
        Assert.Equal(1000, Datapool.me.Coin);
        // The fragments go from the starting 20 to 40, and the mission id moves on to 2.
        Assert.Equal(40, Datapool.me.UpdatePart1);
        Assert.Equal(2, PlayerDataInfo.me.GetMissionID());
        Assert.False(mission.RewardDialog.activeSelf);
    }

    [Fact]
    public void AReachedAchievementPaysDiamondsAndLevelsUpOneNotReachedCannot()
    {
        EnterPastFirstStart();
        Do("click ZuoBiQi.UnLockAllLevel", "click Startup.OpenAchievementPage", "wait 3");
        var items = Startup.me.UI_Achievement.itemList;
        // Type 8 is reached after UnLockAllLevel and shows its claim button; type 1 is not reached
        // and keeps its button hidden.
        var levels = items.First(i => i.AchievementType == 8);
        var rooms = items.First(i => i.AchievementType == 1);
        Assert.True(levels.GetButton.activeSelf);
        Assert.False(rooms.GetButton.activeSelf);

        // Claiming pays 5 diamonds, moves the achievement to level 2 and shows 5 as the next
        // target.
        levels.GetButtonClick();
        Assert.Equal(5, Datapool.me.Coin2);
        Assert.Equal(2, PlayerDataInfo.me.GetAchievementLevel(8));
        Assert.Equal("5", levels.NextLevelNum.text);

        Do("click UI_Achievement.Btn_Back", "wait 3");
        // Back shows the achievement icon on the main page again.
        Assert.True(Startup.me.AchievementIcon.activeSelf);
        Assert.True(Startup.me.UI_Prepare.activeSelf);
    }
}
