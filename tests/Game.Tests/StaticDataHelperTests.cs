/*
 * Boot resets StandIn.Engine on a fresh folder and builds a StaticDataHelper over
 * EEDataLoaderResources, so each test reads the generated sheets from scratch. The tests look up
 * rows by id in each sheet, pick gun level rows by gun, level and star, and check that ids no
 * sheet holds give null.
 */
using System;
using System.IO;
using EasyExcel;
using UnityEngine;
using Xunit;

/// <summary>
/// StaticDataHelper over the real EasyExcel runtime: EEDataLoaderResources loads each sheet from
/// src/Resources/EasyExcelGenerated through the stand-in engine's Resources.Load.
/// </summary>
public class StaticDataHelperTests
{
    static StaticDataHelper Boot()
    {
        StandIn.Engine.Reset(Path.Combine(Path.GetTempPath(), "sdh-" + Guid.NewGuid().ToString("N")));
        return new StaticDataHelper(new EEDataLoaderResources());
    }

    [Fact]
    public void GetterReturnsTheRowWithThatId()
    {
        StaticDataHelper data = Boot();

        // Level 17 sits in region 2, section 4 of the sheet.
        EasyExcelGenerated.level level = data.GetLevelData(17);
        Assert.Equal(17, level.ID);
        Assert.Equal(2, level.Region);
        Assert.Equal(4, level.Section);

        // The stone that Startup.TestButton adds: type 1, gun 1, attribute 4, star 1, skill 1.
        EasyExcelGenerated.Stone stone = data.GetStoreData(1101040101);
        Assert.Equal(1101040101, stone.ID);
        Assert.Equal(1, stone.StoneType);
        Assert.Equal(1, stone.GunType);
        Assert.Equal(4, stone.AttributeType);
        Assert.Equal(1, stone.Star);
        Assert.NotNull(data.GetSkillInfo(stone.SkillId));

        Assert.Equal("Shotgun", data.GetLanguageinfo(data.GetGunInfo(1).Name).English);
        // The enemy id works out as 100000 + 2000 + 7 = 102007, and that row has level 7.
        Assert.Equal(7, data.GetEnemyinfo(100000 + 2 * 1000 + 7).Level);
        Assert.Equal(3, data.GetAchievementData(800302).LevelType);
        Assert.Equal(2, data.GetAchievementData(800302).Level);
        Assert.Equal(2000006, data.GetPartData(2000006).ID);
        Assert.Equal(28, data.GetStoryData(27).NextId);
        // These counts, 58 sound rows and 12 part rows, change if the sheets gain or lose rows.
        Assert.Equal(58, data.GetSoundinfo().Count);
        Assert.Equal(12, data.GetPartDataList().Count);
    }

    [Fact]
    public void GunLevelDataPicksTheGunSheetAndTheStarRowOfTheLevel()
    {
        StaticDataHelper data = Boot();

        // Gun 3's sheet (gunlevel3), star 2: level 15 lies in the row that starts at level 11.
        GunLevelInfo bounce = data.GetGunLevelData(3, 15, 2);
        // The returned row's Level is 11, where the row starts, and not the 15 that was asked for.
        Assert.Equal("bounce1", bounce.GunPrefab);
        Assert.Equal(2, bounce.Star);
        Assert.Equal(11, bounce.Level);
        Assert.Equal(211, bounce.ID);
        Assert.Equal("gunimg/gun3_2", bounce.GunUIImgPath);

        // Every level and star of every gun has its row.
        for (int gun = 1; gun <= 6; gun++)
            for (int lv = 1; lv <= 60; lv++)
                for (int star = 1; star <= 5; star++)
                    Assert.NotNull(data.GetGunLevelData(gun, lv, star));
    }

    [Fact]
    public void IdThatNoRowHasGivesNull()
    {
        StaticDataHelper data = Boot();

        // 61 is past the last level, 60.
        Assert.Null(data.GetLevelData(61));
        Assert.Null(data.GetLanguageinfo(0));
        Assert.Null(data.GetMissionData(11));
        Assert.Null(data.GetAchievementData(800110));
        Assert.Null(data.GetStoreData(0));
        Assert.Null(data.GetEnemyinfo(100000));
        // A star of 6, gun 7 and level 0 all fall outside the sheets and give null instead of
        // throwing.
        Assert.Null(data.GetGunLevelData(1, 1, 6));
        Assert.Null(data.GetGunLevelData(7, 1, 1));
        Assert.Null(data.GetGunLevelData(1, 0, 1));
    }
}
