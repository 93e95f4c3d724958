/*
 * Drives level 1 through the battle's endings with the Battle helpers: a death answered by a paid
 * relive, a pause and its countdown back, both rooms cleared to the victory page, and a death with
 * no life left that goes to the fail page. Each test enters fresh and uses typed commands and
 * engine waits so the game's timers fire. It then reads Datapool's counters, LevelManager and
 * Startup's pages.
 */
using System.Linq;
using StandIn;
using UnityEngine;
using Xunit;

/// <summary>Battle's end: hurt, death and relive; pause and resume; victory; fail.</summary>
public class BattleEndTests : Battle
{
    /// <summary>An attacking enemy's touch on a player with no shield and 1 Hp left.</summary>
    static void HitToDeath()
    {
        Player.me.Shield = 0;
        Player.me.Hp = 1;
        // The enemy is spawned far off at (0, 50) and its collider is handed straight to HitEnemy,
        // so the touch happens at once without any movement. With no shield and 1 Hp the touch
        // kills.
        Player.me.HitEnemy(GUtil.InstancePrefab("enemy/1_1/1_1", new Vector3(0, 50, 0)).GetComponent<Collider2D>());
    }

    [Fact]
    public void ADeadPlayerRelivesForSixDiamondsAndFightsOn()
    {
        EnterBattle(1);
        Datapool.me.Coin2 = 10;
        HitToDeath();
        // The wait gives the death time to hide the player and open the relive page.
        Do("wait 1.5");
        Assert.False(Player.me.gameObject.activeSelf);
        Assert.True(Startup.me.UI_Relive.gameObject.activeSelf);

        Do("click UI_Relive.BtnDiamondRelive", "wait 1.5");

        // 10 diamonds drop to 4, so the relive costs 6. Afterwards live is 0, so no life is left
        // for another death.
        Assert.Equal(4, Datapool.me.Coin2);
        Assert.False(Startup.me.UI_Relive.gameObject.activeSelf);
        Assert.True(Player.me.gameObject.activeSelf && Player.me.IsCantouch);
        Assert.Equal(Player.me.MaxHp, Player.me.Hp);
        Assert.Equal(0, Datapool.me.live);
    }

    [Fact]
    public void PauseStopsTheEnemiesAndTheCountdownResumes()
    {
        EnterBattle(1);
        // Pause is clicked 3 s in, once enemies are on the field, so their positions can be
        // compared across the 2 s pause.
        Do("wait 3", "click Startup.GamdPause");
        var enemies = Object.FindObjectsOfType<Enemy>();
        var at = enemies.Select(e => e.transform.position).ToArray();
        Do("wait 2");
        Assert.True(LevelManager.me.IsPause && Startup.me.PauseMask.activeSelf);
        Assert.Equal(at, enemies.Select(e => e.transform.position));

        // A second click does not resume at once: a countdown runs while the game stays paused.
        // Only after about 4.5 s in all is the mask gone and time running at scale 1.
        Do("click Startup.GamdPause", "wait 2");
        Assert.True(LevelManager.me.IsPause && Startup.me.CountingText.gameObject.activeSelf);
        Do("wait 2.5");
        Assert.False(LevelManager.me.IsPause || Startup.me.PauseMask.activeSelf);
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void TheClearedLevelCreditsItsAwardAndConfirmReloadsTheGameScene()
    {
        EnterBattle(1);
        int coin = Datapool.me.Coin, coin2 = Datapool.me.Coin2;
        ClearRoom();
        WalkThroughDoor();
        ClearRoom();

        Assert.Equal(1, PlayerDataInfo.me.PassLevelNumber);
        Assert.True(Startup.me.UI_VictoryClearup.gameObject.activeSelf);
        // Coin grows by the level's pass award plus the coins picked in its rooms; diamonds grow
        // by the pass diamond award only.
        Assert.Equal(coin + Datapool.me.PassLevelCoin + Datapool.me.LevelDrop_CoinNumber, Datapool.me.Coin);
        Assert.Equal(coin2 + Datapool.me.PassLevelCoin2, Datapool.me.Coin2);
        coin = Datapool.me.Coin;
        Do("click UI_VictoryClearup.Btn_AdClick");
        // The ad button tops the pass coins up to rate times the award: with PassLevelCoin 100 and
        // rate 3, 200 more are added.
        Assert.Equal(coin + Datapool.me.PassLevelCoin * (Datapool.me.PassLevelAwardAdRate - 1), Datapool.me.Coin);

        LevelManager fought = LevelManager.me;
        Do("click UI_VictoryClearup.Btn_CloseAdFinishDialog", "click UI_VictoryClearup.Btn_VictoryComfirm", "wait 2");
        // A different LevelManager instance shows that the game scene was loaded anew.
        Assert.NotSame(fought, LevelManager.me);
        Assert.Null(LevelManager.me.currentRoom);
        Assert.True(Startup.me.UI_LevelSelect.gameObject.activeSelf);
        Assert.False(Startup.me.UI_VictoryClearup.gameObject.activeSelf);
    }

    [Fact]
    public void DeathWithoutALifeShowsTheFailPageAndThePickedDropsAreKept()
    {
        EnterBattle(1);
        int part1 = Datapool.me.UpdatePart1;
        var drop = GUtil.InstancePrefab("Item/drop_updatepart", Player.me.transform.position).GetComponent<Item>();
        // The drop's info is set by hand after spawning, and the half-second wait lets the player,
        // standing on it, pick it up.
        drop.info = Datapool.me.GetDropInfo(E_DropType.updatepart1, StaticDataHelper.me.GetLevelData(1), 1);
        Do("wait 0.5");
        // With no life left, the death leads to the fail page instead of the relive page.
        Datapool.me.live = 0;
        HitToDeath();
        Do("wait 1.5");

        Assert.True(Startup.me.UI_FailClearup.gameObject.activeSelf);
        Assert.Single(Startup.me.UI_FailClearup.InitClearupDropList.DropItemList);
        Do("click UI_FailClearup.Btn_FailTryAgain", "wait 2");
        Assert.False(Startup.me.UI_FailClearup.gameObject.activeSelf);
        Assert.Null(LevelManager.me.currentRoom);
        // The picked part stays in the counter after trying again.
        Assert.Equal(part1 + 1, Datapool.me.UpdatePart1);
    }
}
