/*
 * Guards the save-key tables filled by StringCache1.Init. One test puts every key from the jagged
 * tables and the flat tables into one set to catch any repeat. The other reads the highest index
 * that callers reach. Packages and Singles list the arrays, so both tests walk the same tables.
 */
using System;
using System.Collections.Generic;
using Xunit;

/// <summary>
/// StringCache1 gives every save slot its own key: two bag slots, two package types or two guns
/// never share one, and the arrays cover every index that Datapool and PlayerDataInfo use.
/// </summary>
public class StringCache1Tests
{
    /// <summary>
    /// Jagged tables indexed first by package type, then by slot; GunSolt is also jagged, but
    /// indexed by gun, then socket.
    /// </summary>
    static IEnumerable<string[][]> Packages()
    {
        yield return StringCache1.PackageItemHas;
        yield return StringCache1.PackageItemGUID;
        yield return StringCache1.PackageItemTypeId;
        yield return StringCache1.PackageItemLocked;
        yield return StringCache1.PackageItemEquiped;
        yield return StringCache1.PackageItemCount;
        yield return StringCache1.PackageItemNew;
        yield return StringCache1.PackageItemAttrType1;
        yield return StringCache1.PackageItemAttrType2;
        yield return StringCache1.PackageItemAttrType3;
        yield return StringCache1.PackageItemAttrType4;
        yield return StringCache1.PackageItemAttrType5;
        yield return StringCache1.PackageItemAttrValue1;
        yield return StringCache1.PackageItemAttrValue2;
        yield return StringCache1.PackageItemAttrValue3;
        yield return StringCache1.PackageItemAttrValue4;
        yield return StringCache1.PackageItemAttrValue5;
        yield return StringCache1.GunSolt;
    }

    static IEnumerable<string[]> Singles()
    {
        yield return StringCache1.GunLevel;
        yield return StringCache1.GunStar;
        yield return StringCache1.GunHas;
        yield return StringCache1.RoleUnlock;
        yield return StringCache1.SignUp;
        yield return StringCache1.LastOutRegioId;
        yield return StringCache1.ShopDailyStoneId;
        yield return StringCache1.ShopDailyStoneState;
        yield return StringCache1.AchievementLevel;
    }

    [Fact]
    public void EveryKeyIsDistinct()
    {
        // Init fills the arrays, so it runs before any read.
        StringCache1.Init();
        HashSet<string> seen = new HashSet<string>();
        // HashSet.Add returns false on a repeat, so the assert names the first key found twice,
        // whether the repeat is within one table or across tables.
        foreach (string[][] rows in Packages())
            foreach (string[] row in rows)
                if (row != null)
                    foreach (string key in row)
                        Assert.True(seen.Add(key), "shared key " + key);
        // Flat keys join the same set, so a flat key may not equal any package key either.
        foreach (string[] keys in Singles())
            foreach (string key in keys)
                Assert.True(seen.Add(key), "shared key " + key);
    }

    [Fact]
    public void ArraysCoverTheIndexesCallersUse()
    {
        StringCache1.Init();
        // Slot index PackageBaseNumber + MaxExtraPackageNumber must exist, so every row needs at
        // least that many entries plus one.
        int lastSlot = Contant.PackageBaseNumber + Contant.MaxExtraPackageNumber;
        foreach (E_PackageType type in Enum.GetValues(typeof(E_PackageType)))
            foreach (string[][] rows in Packages())
                if (rows != StringCache1.GunSolt)
                    Assert.NotNull(rows[(int)type][lastSlot]);
        Assert.Equal(Contant.gunNumber, StringCache1.GunLevel.Length);
        Assert.Equal(Contant.gunNumber, StringCache1.GunSolt.Length);
        Assert.All(StringCache1.GunSolt, sockets => Assert.Equal(3, sockets.Length));
        Assert.Equal(Contant.MaxRegio, StringCache1.LastOutRegioId.Length);
        // These fixed indexes require lengths of at least 16, 13, 6 and 4.
        Assert.NotNull(StringCache1.AchievementLevel[15]);
        Assert.NotNull(StringCache1.SignUp[12]);
        Assert.NotNull(StringCache1.ShopDailyStoneId[5]);
        Assert.NotNull(StringCache1.RoleUnlock[3]);
    }
}
