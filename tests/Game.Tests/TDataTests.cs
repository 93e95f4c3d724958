using System;
using System.IO;
using Tuner.Data;
using Xunit;

/// <summary>
/// The Tuner.Data tables: a table written by BinaryDataWriter reads back through TDRoot and
/// GUtil.GetStruct / GetAllStruct into the TDStruct row classes.
/// </summary>
public class TDataTests
{
    [Fact]
    public void BinaryTableReadsBackThroughGUtil()
    {
        string temp = Path.Combine(Path.GetTempPath(), "tdata-" + Guid.NewGuid().ToString("N"));
        string oldRoot = StandIn.Engine.ResourcesRoot;
        try
        {
            string resources = Path.Combine(temp, "Resources");
            using (IDataWriter writer = new BinaryDataWriter(Path.Combine(resources, "tdata", "gun.byte")))
            {
                // gun: ID, Name, Color, UpdateDesc, Coin, Desc, Feature1-3, Part1-4 with numbers.
                writer.WriteRow(1, 101, 2, "up one", 500, 201, "f1", "f2", "f3", 11, 1, 12, 2, 13, 3, 14, 4);
                writer.WriteRow(2, 102, 3, "up two", 900, 202, "g1", "g2", "g3", 21, 5, 22, 6, 23, 7, 24, 8);
            }
            using (IDataWriter writer = new BinaryDataWriter(Path.Combine(resources, "tdata", "levelgroup.byte")))
            {
                // levelgroup: ID, Name, LevelNumber, SkillNumber, Width, Height, OpenDoorRate (float),
                // EnemyPathPrefix, EnemyStartId, EnemyEndId.
                writer.WriteRow(5, "cave", 10, 3, 16, 9, 0.25f, "enemy/cave_", 100, 120);
            }

            StandIn.Engine.ResourcesRoot = resources;
            GameBoot.NewProcess(temp);

            TDStruct.gun second = GUtil.GetStruct<TDStruct.gun>("gun", 1);
            Assert.Equal(2, second.ID);
            Assert.Equal(102, second.Name);
            Assert.Equal("up two", second.UpdateDesc);
            Assert.Equal(900, second.Coin);
            Assert.Equal("g3", second.Feature3);
            Assert.Equal(24, second.Part4);
            Assert.Equal(8, second.Part4Number);

            TDStruct.gun[] all = GUtil.GetAllStruct<TDStruct.gun>("gun");
            Assert.Equal(new[] { 1, 2 }, Array.ConvertAll(all, g => g.ID));
            Assert.Equal("f1", all[0].Feature1);
            Assert.Equal(4, all[0].Part4Number);

            TDStruct.levelgroup group = GUtil.GetStruct<TDStruct.levelgroup>("levelgroup", 0);
            Assert.Equal(5, group.ID);
            Assert.Equal("cave", group.Name);
            Assert.Equal(9, group.Height);
            Assert.Equal(0.25f, group.OpenDoorRate);
            Assert.Equal("enemy/cave_", group.EnemyPathPrefix);
            Assert.Equal(120, group.EnemyEndId);

            // A field converts between kinds: an int read as a float, a float read as an int.
            Row row = TDRoot.me.getTable("levelgroup").GetRow(0);
            Assert.Equal(16f, row.GetField(4).GetFloat());
            Assert.Equal(0, row.GetField(6).GetInt());
            Assert.Equal("10", row.GetField(2).GetString());

            Assert.Throws<ArgumentOutOfRangeException>(() => GUtil.GetStruct<TDStruct.gun>("gun", 2));
            Assert.Throws<FileNotFoundException>(() => TDRoot.me.getTable("nosuchtable"));
        }
        finally
        {
            StandIn.Engine.ResourcesRoot = oldRoot;
            GameBoot.NewProcess(temp);
            try { Directory.Delete(temp, true); } catch (IOException) { }
        }
    }
}
