/*
 * Battle tests for the enemies and room parts of the later levels: armoured enemies, bee homes,
 * exploding spiders, screen bombs and gun pickups. Each test enters a level, spawns or finds
 * objects, moves time on with Engine.Run or Engine.Step, and then inspects the scene. The first
 * test sends console output to a buffer while two rooms are cleared and puts it back in finally.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using StandIn;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

/// <summary>Battle: the enemy kinds and room parts that the rooms of the later levels send.</summary>
public class RoomKindsTests : Battle
{
    [Fact]
    public void ALevelOfArmouredRoomsRunsCleanShellsFlyAndEachArmouredEnemyLosesItsArmourBeforeItsHp()
    {
        // Console text is kept so that any exception written during the level fails the check at
        // the end.
        var log = new StringWriter();
        TextWriter console = Console.Out;
        Console.SetOut(log);
        // Holds each armoured enemy's CurrentArmor from the moment its Hp first drops below MaxHp;
        // every value must be 0.
        var armourAtFirstHurt = new Dictionary<Enemy5_1, float>();
        bool shells = false, broken = false;
        try
        {
            EnterBattle(19, 51);
            // The large Hp keeps the player alive through both rooms.
            Player.me.Hp = Player.me.MaxHp = 100000;
            Action watch = () =>
            {
                foreach (Enemy5_1 armoured in Object.FindObjectsOfType<Enemy5_1>())
                {
                    Enemy enemy = armoured.GetComponent<Enemy>();
                    // ContainsKey keeps only the first hurt value, so later armour readings never
                    // overwrite it.
                    if (enemy.IsAlive && enemy.Hp < enemy.MaxHp && !armourAtFirstHurt.ContainsKey(armoured))
                        armourAtFirstHurt[armoured] = armoured.CurrentArmor;
                }
                shells |= Object.FindObjectOfType<Shells>() != null;
                LandBroken land = Object.FindObjectOfType<LandBroken>();
                if (land != null && !broken)
                {
                    // The player is put 1.5 units under the land and sent up at speed 8 so that it
                    // strikes the land from below.
                    Player.me.transform.position = land.transform.position - new Vector3(0, 1.5f, 0);
                    Player.me.rig.velocity = new Vector2(0, 8);
                    Engine.Run(0.3f);
                    // Unity's == null is true once the land object is destroyed; while broken
                    // stays false, later calls to watch try again.
                    broken = land == null && Object.FindObjectsOfType<FadeOut>().Length > 0;
                }
            };
            ClearRoom(watch);
            WalkThroughDoor();
            ClearRoom(watch);
        }
        finally
        {
            Console.SetOut(console);
        }

        Assert.DoesNotContain("Exception", log.ToString());
        // Two cleared rooms give a doneRoom of 2.
        Assert.Equal(2, LevelManager.me.doneRoom);
        Assert.True(shells && broken);
        Assert.NotEmpty(armourAtFirstHurt);
        Assert.All(armourAtFirstHurt.Values, armour => Assert.Equal(0, armour));
    }

    [Fact]
    public void AnArmouredEnemyKilledWhileBrokenComesBackFromThePoolArmoured()
    {
        EnterBattle(18);
        // The enemy is spawned through the pool so that the later spawn can reuse it.
        GameObject first = Singleton<ObjectPool>.me.InstancePrefab("enemy/5_1/5_1", new Vector3(0, 50, 0));
        Engine.Run(0.5f);
        first.GetComponent<Enemy5_1>().Break();
        Engine.Run(2);
        first.GetComponent<Enemy>().Die();
        // The 8 seconds give the dead enemy time to return to the pool, which Assert.Same checks.
        Engine.Run(8);

        GameObject again = Singleton<ObjectPool>.me.InstancePrefab("enemy/5_1/5_1", new Vector3(0, 50, 0));
        Engine.Run(0.5f);

        Assert.Same(first, again);
        Assert.True(again.GetComponent<Enemy5_1>().enabled);
        // The reused enemy has its full 500 armour again and cannot be hit.
        Assert.Equal(500, again.GetComponent<Enemy5_1>().CurrentArmor);
        Assert.False(again.GetComponent<Enemy>().IsCanHit);
    }

    [Fact]
    public void ABeeHomeWithFewerTargetsThanBeesSendsItsBeesToTheTargetsInTurn()
    {
        EnterBattle(17);
        Player.me.Hp = Player.me.MaxHp = 100000;
        BeeHome home = GUtil.InstancePrefab("enemy/beeHomeLeft", Player.me.transform.position).GetComponent<BeeHome>();
        // Dropping the third target leaves fewer targets than bees, yet three bees still go out.
        home.TargetList.RemoveAt(2);
        Engine.Run(3.5f);

        Assert.Equal(3, home.beeList.Count);
    }

    [Fact]
    public void AnExplosionSpidersBlastHurtsThePlayerWithTheSpidersBulletAttack()
    {
        EnterBattle(33);
        Enemy spider = GUtil.InstancePrefab("enemy/8_1/8_1", new Vector3(-3.8f, 0, 0)).GetComponent<Enemy>();
        Engine.Run(4.1f);
        EnemyGet blast = Object.FindObjectsOfType<EnemyGet>().Single(g => g.name.StartsWith("explosion"));
        // The large shield takes the blast, so the shield's loss is the damage.
        Player.me.Shield = 100000;
        Player.me.transform.position = blast.transform.position;
        Engine.Run(0.2f);

        Assert.False(spider.IsAlive);
        Assert.Same(spider, blast.enemy);
        // For example, BulletAttack 20 with DamageReduction 0.25 gives 15, or 30 when
        // DoubleAttackNumber is 2, each cut to int.
        float hurt = spider.data.BulletAttack * (1 - Player.me.AttrData.DamageReduction);
        Assert.Contains(100000 - Player.me.Shield, new float[] { (int)hurt, (int)(hurt * spider.data.DoubleAttackNumber) });
    }
    [Fact]
    public void ARoomsScreenBombHurtsEveryEnemyOfTheRoomAndItsGunPickupChangesTheGun()
    {
        EnterBattle(4, throughLevelSelect: true);
        Item bomb = Object.FindObjectsOfType<Item>().Single(i => i.ItemName == "item4");
        Engine.Run(3);
        // The camera shows the whole room: an enemy near a wall, the floor or the top is hurt too.
        Enemy[] live = Object.FindObjectsOfType<Enemy>().Where(e => e.IsAlive && e.IsCanHit).ToArray();
        // At least one live enemy must lie past x 2.8 or y 5, so the bomb has to reach beyond the
        // near enemies.
        Assert.Contains(live, e => Mathf.Abs(e.transform.position.x) > 2.8f || Mathf.Abs(e.transform.position.y) > 5);
        float[] hp = live.Select(e => e.Hp).ToArray();
        Player.me.transform.position = bomb.transform.position;
        Engine.Step();
        // The message names the failing enemy and its position.
        Assert.All(live.Zip(hp), p => Assert.True(p.First.Hp < p.Second, p.First.name + p.First.transform.position));

        // The gun pickup is checked on a fresh level 33.
        EnterBattle(33);
        WeaponItem gun = Object.FindObjectOfType<WeaponItem>();
        Player.me.transform.position = gun.transform.position;
        Engine.Step();
        Assert.Equal("bounce1", gun.WeaponName);
        Assert.StartsWith("bounce1", Player.me.currentWeapon.name);
    }
}
