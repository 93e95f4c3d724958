/*
 * Battle holds the shared way into a battle and through its rooms, and BattleTests uses it to
 * check shooting, damage, drops, doors, the guns' own rules and the boss. EnterBattle seeds the
 * game's random source, can equip a stone through the gun pages, then arranges for Unity's random
 * source to be seeded and starts the level by typed commands. ClearRoom and WalkThroughDoor then
 * move enemies, items and the player by hand while the engine runs. The checks read Datapool
 * counters and scene objects afterwards.
 */
using System;
using System.Linq;
using System.Reflection;
using StandIn;
using UnityEngine;
using Xunit;

/// <summary>A battle entered as a returning player does, and a player's way through its rooms.</summary>
public abstract class Battle : GameBoot
{
    /// <summary>
    /// Runs on a save past the first start. gunLevel is set on gun 1, while gun matters only when a
    /// stone is given. throughLevelSelect takes the menu path; otherwise the StartGame command is
    /// used with the level number.
    /// </summary>
    protected void EnterBattle(int level, int gunLevel = 1, int gun = 1, int stone = 0, bool throughLevelSelect = false)
    {
        EnterPastFirstStart();
        // GUtil's private static random is replaced with a fixed seed, so rolls made through GUtil
        // repeat from run to run.
        typeof(GUtil).GetField("random", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, new System.Random(3));
        Datapool.me.SetGunLevel(1, gunLevel);
        if (stone != 0)
        {
            // The gun at three stars opens its support socket; the stone goes in as the jewel page puts it.
            Datapool.me.SetGunHave(gun);
            Datapool.me.SetGunStar(gun, 3);
            Datapool.me.SelectGunId = gun;
            Datapool.me.AddPackageItem(E_PackageType.stone, stone, 1);
            // UI_GunItem is zero-based, so gun n is item n − 1. StoneItem[3] is the bag cell where
            // the added stone is expected.
            Do("click Startup.OpenSelectUI", "wait 3", "click UI_GunItem[" + (gun - 1) + "].Click", "wait 1", "click UpGradePage.OpenSetJewelPage",
                "click StoneItem[3].OnClick", "click EquipmentSetJewel.BtnEquipStone", "wait 1.5");
        }
        // This comes after the stone setup, so the fixed sequence covers only the steps from
        // starting the level on.
        SeedRandom();
        if (throughLevelSelect)
        {
            // With level − 1 marked as passed, the asked level's entry can be opened; its index is
            // level − 1.
            PlayerDataInfo.me.PassLevelNumber = level - 1;
            Do("click Startup.NewStartGame", "wait 6", "click RegioSelect.Btn_RegioSelect", "click LevelItem[" + (level - 1) + "].Btn_OpenLevelDetailPage",
                "click LevelDetail.StartGame", "wait 1");
        }
        else Do("click Startup.StartGame " + level, "wait 1");
    }

    /// <summary>Gives the engine's random numbers the same start in every run, from the way into the battle on.</summary>
    protected void SeedRandom() => new GameObject("random seed").AddComponent<RandomSeed>();

    /// <summary>
    /// Its Start runs on the first engine frame after the object is made, so Unity's private rng
    /// field is replaced just as the start commands begin to run the engine.
    /// </summary>
    class RandomSeed : MonoBehaviour
    {
        void Start() => typeof(UnityEngine.Random).GetField("rng", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, new System.Random(1));
    }

    /// <summary>Until the room is cleared: each live enemy is put above the player, who fires; drops are walked over.</summary>
    protected void ClearRoom(Action each = null)
    {
        // The loop ends when TempPassRoom changes, which marks the room as passed.
        int passed = Datapool.me.TempPassRoom;
        // The loop is capped at 400 rounds of 0.35 s, about 140 s of game time, so a room that
        // never clears still lets the loop end.
        for (int i = 0; i < 400 && Datapool.me.TempPassRoom == passed; i++)
        {
            Vector3 at = Player.me.transform.position;
            foreach (Enemy enemy in UnityEngine.Object.FindObjectsOfType<Enemy>().Where(e => e.IsAlive))
                enemy.transform.position = at + new Vector3(0, 4, 0);
            Player.me.Fire();
            Engine.Run(0.35f);
            foreach (Item item in UnityEngine.Object.FindObjectsOfType<Item>())
                item.transform.position = Player.me.transform.position + new Vector3(0, 0.6f, 0);
            // each runs at the end of every round, after that round's engine run, and sees the
            // scene as it then stands.
            each?.Invoke();
        }
        // Two more seconds let the clear play out, such as the door opening.
        Engine.Run(2);
    }

    /// <summary>Through the opened right door into the next room.</summary>
    protected void WalkThroughDoor()
    {
        // Standing on the right door is enough to go through; the 2 s run lets the next room
        // start.
        Player.me.transform.position = LevelManager.me.door_right.transform.position;
        Engine.Run(2);
    }
}

/// <summary>Battle: shots, hits, deaths, drops and pickups, doors, the boss.</summary>
public class BattleTests : Battle
{
    [Fact]
    public void EnemiesShotInTheFirstRoomDieAndTheirDropsArePicked()
    {
        EnterBattle(1);
        int coin = Datapool.me.Coin;
        ClearRoom();

        var d = Datapool.me;
        // doneRoom 1 and at least three kills show that the first room of level 1 is cleared.
        Assert.Equal(1, LevelManager.me.doneRoom);
        Assert.True(d.TempKillEnemy >= 3);
        Assert.Empty(UnityEngine.Object.FindObjectsOfType<Item>());
        // At least one drop counter or list grew, so the kills dropped something and it was
        // picked.
        Assert.True(d.LevelDrop_CoinNumber + d.LevelDrop_UpdatePart1Number + d.LevelDrop_UpdatePart2Number + d.LevelDrop_UpdatePart3Number
            + d.DropPartList.Count + d.DropStonePackageIndexList.Count + d.DropGlassPackageIndexList.Count
            + d.DropSaveCoverPackageIndexList.Count + d.DropClosingPackageIndexList.Count > 0);
        // Coin grows by exactly the coins counted as level drops.
        Assert.Equal(coin + d.LevelDrop_CoinNumber, d.Coin);
        // The battle's music plays, and so did a kill's sound (Enemy.DieSoundId 7).
        Assert.Equal("bg1", SoundManager.Me.bgm_current.clip.name);
        Assert.True(SoundManager.Me.bgm_current.isPlaying);
        Assert.Contains(SoundManager.Me.GetComponentsInChildren<AudioSource>(), a => a.name == "sound/7");
    }

    [Fact]
    public void TheOpenedDoorLeadsIntoTheNextRoomWhoseWaveBegins()
    {
        EnterBattle(1);
        ClearRoom();
        Assert.True(LevelManager.me.door_right.activeSelf);

        WalkThroughDoor();

        Assert.Same(LevelManager.me.RoomList[1], LevelManager.me.currentRoom);
        Assert.False(LevelManager.me.door_right.activeSelf);
        // Entering by the door places the player on the left side, at x about −4, checked to one
        // digit.
        Assert.Equal(-4, Player.me.transform.position.x, 1);
        // The cast holds because the second room entered here is a Level_Wave.
        Assert.True(((Level_Wave)LevelManager.me.currentRoom).WaveEnemyCount > 0);
    }

    [Fact]
    public void TheBossIsAnnouncedChangesPhaseByHpItsFireBallsBurstIntoItsOwnBulletsAndItsDeathWinsTheLevel()
    {
        // Console output is captured so that any exception the game logs during the fight can be
        // found afterwards. finally puts the old writer back even if a step throws.
        var log = new System.IO.StringWriter();
        System.IO.TextWriter console = Console.Out;
        Console.SetOut(log);
        bool second = false, shut = false, third = false, announced;
        var owners = new System.Collections.Generic.HashSet<Enemy>();
        float burstHurt = 0, bulletHurt = 0, doubled = 0;
        try
        {
            // Level 5 with gun 1 at level 51; the boss is met after two rooms are cleared.
            EnterBattle(5, 51);
            ClearRoom();
            WalkThroughDoor();
            ClearRoom();
            WalkThroughDoor();
            // The boss warning shows, and its animation plays its sound.
            announced = UnityEngine.Object.FindObjectsOfType<AudioSource>().Any(a => a.name == "sound/boss1");
            ClearRoom(() =>
            {
                // The callback runs every round of ClearRoom; while no boss is in the scene, the
                // round is skipped.
                Enemy boss = UnityEngine.Object.FindObjectsOfType<Enemy>().FirstOrDefault(e => e.IsBoss);
                if (boss == null) return;
                // Phases are told apart by which Boss1_x component is enabled: the second has
                // Boss1_2 on and Boss1_1 off, the third has Boss1_3 on and Boss1_2 off. shut
                // records that the boss was not hittable at some point in the second phase.
                second |= boss.GetComponent<Boss1_2>().enabled && !boss.GetComponent<Boss1_1>().enabled;
                shut |= second && !boss.IsCanHit;
                third |= boss.GetComponent<Boss1_3>().enabled && !boss.GetComponent<Boss1_2>().enabled;
                // The bursts are EnemyGet objects named beewithgunbullet…, and owners gathers the
                // enemy that each one names. At the end this must be the boss alone.
                EnemyGet[] burst = UnityEngine.Object.FindObjectsOfType<EnemyGet>().Where(g => g.name.StartsWith("beewithgunbullet")).ToArray();
                owners.UnionWith(burst.Select(g => g.enemy));
                // The damage is measured once, on the first round that has a burst.
                if (burstHurt == 0 && burst.Length > 0)
                {
                    // One of them is put on the player, whose shield takes the hit.
                    Engine.Run(1);
                    // A large shield takes the whole hit, so the damage is the shield lost in one
                    // step.
                    Player.me.Shield = 100000;
                    burst[burst.Length - 1].transform.position = Player.me.transform.position;
                    Engine.Step();
                    burstHurt = 100000 - Player.me.Shield;
                    // The expected damage is the bullet attack less the player's reduction, or
                    // that value times the double-attack number. For example, 10 attack with 0.25
                    // reduction gives 7.5, which is compared as 7.
                    bulletHurt = boss.data.BulletAttack * (1 - Player.me.AttrData.DamageReduction);
                    doubled = bulletHurt * boss.data.DoubleAttackNumber;
                }
            });
        }
        finally
        {
            Console.SetOut(console);
        }

        Assert.True(announced);
        Assert.True(second && shut && third);
        Assert.Equal(1, Datapool.me.TempKillBoss);
        Assert.Equal(5, PlayerDataInfo.me.PassLevelNumber);
        // No logged line may mention an exception.
        Assert.DoesNotContain("Exception", log.ToString());
        Assert.True(owners.Single().IsBoss);
        // Either truncated value is accepted, plain or doubled.
        Assert.Contains(burstHurt, new float[] { (int)bulletHurt, (int)doubled });
    }

    [Fact]
    public void AHitTakesThePlayersAttackLessTheEnemysReductionAndACritMultipliesIt()
    {
        EnterBattle(1);
        var enemy = GUtil.InstancePrefab("enemy/1_1/1_1", new Vector3(0, 50, 0)).GetComponent<Enemy>();
        Engine.Step();
        var shot = new GameObject("shot");
        var hit = shot.AddComponent<HitCtrl>();
        Player.me.AttrData.Attack = 5;
        Player.me.AttrData.DoubleHitNumber = 2;
        hit.BulletDamageFix = 0.5f;

        // The enemy's reduction is 2/22, so 20/22 of each hit lands.
        Assert.Equal(2f / 22, enemy.DamageReduction, 4);
        enemy.Hit(shot.AddComponent<BoxCollider2D>());
        // Attack 5 with a bullet fix of 0.5 gives 7.5 per hit. 7.5 × 20/22 ≈ 6.82 off the starting
        // 30 leaves about 23.18.
        Assert.Equal(30 - 7.5f * 20 / 22, enemy.Hp, 3);
        hit.IsDouble = true;
        enemy.Hit(shot.GetComponent<BoxCollider2D>());
        // The double hit makes it 15, taking 15 × 20/22 ≈ 13.64 more. The total taken is 22.5 ×
        // 20/22, leaving about 9.55 Hp.
        Assert.Equal(30 - 22.5f * 20 / 22, enemy.Hp, 3);
    }

    [Fact]
    public void TheBounceGunsSupportStoneFiresOnFiringAndTurnsTheBallGiant()
    {
        EnterBattle(1, gun: 3, stone: 1203040502);
        // Fires up to ten times, 0.45 s apart, until the stone's effect sets the common bullet
        // number.
        for (int i = 0; i < 10 && Datapool.me.SkillFix_CommonBulletNumber == 0; i++)
        {
            Player.me.Fire();
            Engine.Run(0.45f);
        }
        Assert.Equal(5, Datapool.me.SkillFix_CommonBulletNumber);
        Assert.NotNull(UnityEngine.Object.FindObjectOfType<BounceBulletBig>());
    }

    /// <summary>Level 1 with that gun owned and selected.</summary>
    void EnterLevelOneWith(int gun)
    {
        // Unlike EnterBattle, GUtil gets no seed and no gun level is set; the gun is only owned
        // and selected before level 1 starts.
        EnterPastFirstStart();
        Datapool.me.SetGunHave(gun);
        Datapool.me.SelectGunId = gun;
        SeedRandom();
        Do("click Startup.StartGame 1", "wait 1");
    }

    [Fact]
    public void TheBoomerangSpendsAUnitAShotAndGetsItBackWhenItsBallReturns()
    {
        EnterLevelOneWith(6);
        var magazine = Player.me.currentWeapon.GetComponent<boomerangRold>();
        Player.me.Fire();
        Player.me.Fire();
        // Each shot takes one unit from the magazine.
        Assert.Equal(magazine.MaxNumber - 2, magazine.CurrentNumber);
        // Within 2 s both balls come back and return their units, and none is left in the scene.
        Engine.Run(2);
        Assert.Equal(magazine.MaxNumber, magazine.CurrentNumber);
        Assert.Null(UnityEngine.Object.FindObjectOfType<BoomerangBullet>());
    }

    [Fact]
    public void ABoomerangBallFiredOutOfAnOpenDoorTurnsBackAndTheMagazineFillsAgain()
    {
        EnterLevelOneWith(6);
        ClearRoom();
        var magazine = Player.me.currentWeapon.GetComponent<boomerangRold>();
        Engine.Run(3);
        // The player stands one unit left of the opened right door, so shots fly out through it.
        Player.me.transform.position = LevelManager.me.door_right.transform.position - new Vector3(1, 0, 0);
        for (int i = 0; i < 3; i++)
        {
            Player.me.Fire();
            Engine.Run(0.5f);
        }
        // Some units are still out after the three shots.
        Assert.True(magazine.CurrentNumber < magazine.MaxNumber);
        Engine.Run(3);
        // Within 3 more seconds the balls that left the room have turned back and refilled the
        // magazine.
        Assert.Equal(magazine.MaxNumber, magazine.CurrentNumber);
        Assert.Null(UnityEngine.Object.FindObjectOfType<BoomerangBullet>());
    }

    [Fact]
    public void AnArrowBackFromThePoolFliesAsTheFirstDid()
    {
        EnterLevelOneWith(2);
        // Fires, steps once, and takes the body of the last BowBullet found.
        Func<Rigidbody2D> shoot = () =>
        {
            Player.me.Fire();
            Engine.Step();
            return UnityEngine.Object.FindObjectsOfType<BowBullet>().Last().GetComponent<Rigidbody2D>();
        };
        Rigidbody2D first = shoot();
        Vector2 start = first.velocity;
        // Four seconds give the first arrow time to end its flight and return to the pool.
        Engine.Run(4);
        Rigidbody2D again = shoot();

        // The same body comes back, and it starts with the same velocity as the first time.
        Assert.Same(first, again);
        Assert.Equal(start, again.velocity);
    }

    [Fact]
    public void TheRocketBlastsDoubleHitFiresTheRocketStone()
    {
        EnterBattle(12, gun: 4, stone: 1204040501);
        var enemy = GUtil.InstancePrefab("enemy/1_1/1_1", Vector3.zero).GetComponent<Enemy>();
        Engine.Step();
        for (int i = 0; i < 20 && Datapool.me.SkillFix_DamageFix == 0; i++)
        {
            // Hp is topped up each round so the enemy never dies, and the enemy is set 2 units
            // right of the gun's first fire point. A crit rate of 1 makes every hit a double hit.
            enemy.Hp = 1000000;
            enemy.transform.position = Player.me.currentWeapon.FireList[0].position + new Vector3(2, 0, 0);
            Player.me.AttrData.DoubleHitRate = 1;
            Player.me.Fire();
            Engine.Run(0.6f);
        }
        // The stone's effect leaves a damage fix of 0.25.
        Assert.Equal(0.25f, Datapool.me.SkillFix_DamageFix, 3);
    }

    [Fact]
    public void TheDropRollTakesTheFirstKindThatWinsAndPacksItsId()
    {
        // Only the game start is needed; no battle is entered.
        Start();
        EasyExcelGenerated.level row = StaticDataHelper.me.GetLevelData(1);
        string[] rates = { "_StoneRate", "_SpecialPartRate", "_CommonPartRate", "_EquipmentRate", "_Element3Rate", "_Element2Rate", "_Element1Rate", "_CoinRate" };
        // The table's values are saved and put back in finally, so later reads of this row see
        // them.
        var saved = rates.Select(r => Rate(row, r)).ToArray();
        try
        {
            // With every rate at 1 the roll yields a stone; its dataid is then split by the layout
            // below.
            foreach (string r in rates) Rate(row, r, 1);
            DropInfo stone = Datapool.me.Drop(1, false, 1);
            Assert.Equal(E_DropType.stone, stone.type);
            // StoneBase + type ×10^8 + gun ×10^6 + attribute ×10^4 + star ×100 + skill.
            Assert.Equal(11, stone.dataid / 100000000);
            Assert.InRange(stone.dataid / 1000000 % 100, 1, 6);
            Assert.InRange(stone.dataid / 10000 % 100, 4, 11);
            Assert.Equal(101, stone.dataid % 10000);
            // With no stones allowed, the roll yields id 2001001 instead.
            Datapool.me.MaxDropNumber_stone = 0;
            Assert.Equal(2001001, Datapool.me.Drop(1, false, 1).dataid);
            // Only _CoinRate is left at 1, so a coin drop of 5 to 15 comes.
            foreach (string r in rates.Take(7)) Rate(row, r, 0);
            DropInfo coin = Datapool.me.Drop(1, false, 1);
            Assert.Equal(E_DropType.coin, coin.type);
            Assert.InRange(coin.number, 5, 15);
            Rate(row, "_CoinRate", 0);
            // With every rate at 0 nothing drops.
            Assert.Equal(E_DropType.none, Datapool.me.Drop(1, false, 1).type);
        }
        finally
        {
            for (int i = 0; i < rates.Length; i++) Rate(row, rates[i], saved[i]);
        }
    }

    /// <summary>
    /// Reads a private float field of the row by name, first writing it when value is given; the
    /// value returned is the one after any write.
    /// </summary>
    static float Rate(object row, string field, float? value = null)
    {
        FieldInfo f = row.GetType().GetField(field, BindingFlags.NonPublic | BindingFlags.Instance);
        if (value != null) f.SetValue(row, value.Value);
        return (float)f.GetValue(row);
    }

    [Fact]
    public void APickedDropLandsInItsOwnCounterOrBag()
    {
        StartAndEnter();
        var d = Datapool.me;
        EasyExcelGenerated.level row = StaticDataHelper.me.GetLevelData(1);
        // Each pick builds a drop of the given kind for level 1, hands it to pick, and returns the
        // drop's number.
        Func<E_DropType, int> pick = type =>
        {
            var item = new GameObject("drop").AddComponent<Item>();
            item.info = d.GetDropInfo(type, row, 1);
            d.pick(item, true);
            return item.info.number;
        };
        int coin = d.Coin, part1 = d.UpdatePart1;

        int number = pick(E_DropType.coin);
        pick(E_DropType.updatepart1);
        pick(E_DropType.specialpart);
        pick(E_DropType.specialpart);
        pick(E_DropType.glass);
        pick(E_DropType.stone);

        Assert.Equal(coin + number, d.Coin);
        Assert.Equal(number, d.LevelDrop_CoinNumber);
        Assert.Equal(part1 + 1, d.UpdatePart1);
        Assert.Equal(1, d.LevelDrop_UpdatePart1Number);
        // The two special parts make one entry in DropPartList, with number 2.
        Assert.Equal(2, d.DropPartList.Single().number);
        Assert.Single(d.DropGlassPackageIndexList);
        Assert.Single(d.DropStonePackageIndexList);
        // TempGetEquiment is 1 after one glass and one stone are picked.
        Assert.Equal(1, d.TempGetEquiment);
    }
}
