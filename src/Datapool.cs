/*
 * Holds the game's shared player and run state behind a static instance set in Awake. Plain
 * in-memory fields for the current run sit beside properties that read and write persistent keys
 * through Pref3 and PlayerDataInfo. An enemy drop goes from Drop, which rolls a category against
 * the level's static data, to GetDropInfo, which builds the item id and quality, and then to pick,
 * which credits the item, records it in the per-level tallies and stores it through
 * AddPackageItem. Each package is a row of 1-based slots whose fields are kept under separate
 * keys, and all inventory work goes through the per-field Get/Set accessors. Gun upgrades, star
 * raises and forging check every cost before spending anything. GetPlayerAttribute merges gun
 * level data, equipped stones, equipment and role data into one attribute set.
 */
using System.Collections.Generic;
using Stores;
using UnityEngine;

public class Datapool : MonoBehaviour
{
    /// <summary>
    /// Awake sets this to the most recent instance. Every access through me, including the ones
    /// inside this class, fails with a null reference until an Awake has run.
    /// </summary>
    public static Datapool me;

    void Awake()
    {
        me = this;
    }

    /// <summary>
    /// Restores the combat state for a new run. live is copied from MaxLive, so any change to
    /// MaxLive has to happen before this call. DoEveryplayRecord and DoReplaykit are Pref3-backed
    /// properties, so this also writes persistent keys. Level drop tallies, skill fixes,
    /// SkillFix_RateIncList and the Fire/Bullet/Enemy counters are left as they are; ClearLevelDrop
    /// handles the tallies.
    /// </summary>
    public void Reset()
    {
        BossMaxHp = 0;
        BossHp = 0;
        level = 1;
        live = MaxLive;
        StopShowAd = 0;
        DoEveryplayRecord = 0;
        DoReplaykit = 0;
        TempPassRoom = 0;
        TempKillEnemy = 0;
        TempGetCoin = 0;
        TempKillBoss = 0;
        TempGetEquiment = 0;
    }

  
    /// <summary>
    /// 玩家当前关卡序号
    /// </summary>
    public int level = 1;

    /// <summary>
    /// 每个回合最大生命数 = 1 + 每回合重生增加上限
    /// </summary>
    public int MaxLive = 1;
    /// <summary>
    /// -0.1 弹跳子弹攻击力衰减
    /// </summary>
    public float SkillFix_BounceBulletDamage = -0.1f;

    /// <summary>
    /// 技能1修正,影响伤害百分比
    /// </summary>
	public float SkillFix_NextDamageFix;

    /// <summary>
    /// 技能2修正伤害百分比
    /// </summary>
    public float SkillFix_DamageFix;

    /// <summary>
    /// 技能2修正子弹数(0为不修改)
    /// </summary>
    public int SkillFix_ShotGunBulletNumber;

    /// <summary>
    /// 技能2修正 第二学生伤害百分比
    /// </summary>
    public float SkillFix_SecondDamageFix;

    /// <summary>
    /// 技能3修正攻击优先级最高的目标
    /// </summary>
    public float SkillFix_SmallRPGNumber;

    /// <summary>
    /// 技能3修正 电 链次数
    /// </summary>
    public int SkillFix_WallChainNumber;

    /// <summary>
    /// 技能3修正 电 百分比
    /// </summary>
    public float SkillFix_WallChainDamageFix;

    /// <summary>
    /// 技能3修正 锁链攻击次数
    /// </summary>
    public int SkillFix_ChainTimeNumber;

    /// <summary>
    /// 技能3修正 锁链百分比
    /// </summary>
    public float SkillFix_ChainTimeDamageFix;

    /// <summary>
    /// 技能修正 R 瞄准等级半径
    /// </summary>
    public int RPG_AimLevel;

    /// <summary>
    /// 技能修正 普通子弹添加次数
    /// </summary>
    public int SkillFix_CommonBulletNumber;
    /// <summary>
    /// 本次关卡所掉落的金币数
    /// </summary>
    public int LevelDrop_CoinNumber;
    /// <summary>
    /// 本次关卡所掉落的配件1数量
    /// </summary>
    public int LevelDrop_UpdatePart1Number;
    /// <summary>
    /// 本次关卡所掉落的配件2数量
    /// </summary>
    public int LevelDrop_UpdatePart2Number;
    /// <summary>
    /// 本次关卡所掉落的配件3数量
    /// </summary>
    public int LevelDrop_UpdatePart3Number;
    /// <summary>
    /// 本次关卡所掉落的不存档物品
    /// </summary>
    public List<int> DropGlassPackageIndexList = new List<int>();
    /// <summary>
    /// These lists hold the package slot indices that AddPackageItem returned for each equipment or
    /// stone picked up this level with saveToDropList set. DropPartList instead keeps one entry per
    /// part slot, with a running count. ClearLevelDrop empties all of them, and their sizes feed
    /// the per-level cap in Drop.
    /// </summary>
    public List<int> DropSaveCoverPackageIndexList = new List<int>();
    public List<int> DropClosingPackageIndexList = new List<int>();
    public List<int> DropStonePackageIndexList = new List<int>();
    public List<DropPart> DropPartList = new List<DropPart>();






    /// <summary>
    /// 本次关卡消灭敌人数量
    /// </summary>
    public int LevelDrop_EnemyCount;
    /// <summary>
    /// 本次关卡消灭Boss
    /// </summary>
    public int LevelDrop_BossCount;


    /// <summary>
    /// 完成本次关卡所获得到金币数量
    /// </summary>
    public int PassLevelCoin;
    /// <summary>
    /// 完成本次关卡所获得到金币2数量
    /// </summary>
    public int PassLevelCoin2;
    /// <summary>
    /// 给玩家发奖励广告的概率
    /// </summary>
    public int PassLevelAwardAdRate = 2;
    /// <summary>
    /// 完成本次关卡所得到的镜片
    /// </summary>
    public int PassLevelGlassPackageIndex;
    /// <summary>
    /// 完成本次关卡所得到的护盘
    /// </summary>
    public int PassLevelSaveCoverPackageIndex;
    /// <summary>
    /// 完成本次关卡所得到的衣服
    /// </summary>
    public int PassLevelClosingPackageIndex;
    


    /// <summary>
    /// 当前最大掉宝石
    /// </summary>
    public int MaxDropNumber_stone = 1;

    /// <summary>
    /// 当前最大掉衣服
    /// </summary>
	public int MaxDropNumber_closing = 1;
    /// <summary>
    /// 当前最大掉镜片
    /// </summary>
    public int MaxDropNumber_glass = 1;
    /// <summary>
    /// 当前最大掉护盘
    /// </summary>
    public int MaxDropNumber_safecover = 1;
    /// <summary>
    /// 当前最大掉零件
    /// </summary>
    public int MaxDropNumber_part = 1;


    /// <summary>
    /// 当前所选择的关卡Id
    /// </summary>
    public int CurrentOpenLevel = 1;



    /// <summary>
    /// 当玩家死亡后,获得3次机会,每次消耗的金币数量是一样的
    /// </summary>
	public int baseReliveGold = 50;

    public int baseExtraPowerGold = 50;

    /// <summary>
    /// Raised by AddPackageItem after a successful add to the part or stone package. Removals and
    /// deletions in this class do not raise it.
    /// </summary>
    public event System.Action OnPartNumChanged;

    private PackageItemData tempItemData;

    /// <summary>
    /// Scratch holder used by ComposeStore. It is overwritten there with the upgraded stone's data
    /// after the new stone has been added.
    /// </summary>
    private EasyExcelGenerated.Stone tempStoreData;

    /// <summary>
    /// Backing field of AwardCoinCount. It lives in memory only, so unlike most values here it does
    /// not survive a restart.
    /// </summary>
    private int awardCoinCount;

    /// <summary>
    /// In-memory flag that Reset sets back to 0 at the start of each run.
    /// </summary>
    public int StopShowAd;

    public RandomAward BoxAward;



    /// <summary>
    /// Accumulated rate bonus per skill id. It is neither persisted nor cleared by Reset, so
    /// bonuses added during one run remain in place while this component exists.
    /// </summary>
    private Dictionary<int, float> SkillFix_RateIncList = new Dictionary<int, float>();


    /// <summary>
    /// Returns the summed bonus for skillId, or 0 when nothing has been added for it.
    /// </summary>
    public float GetSkillRateInc(int skillId)
    {
        float val = 0;
        if (SkillFix_RateIncList.ContainsKey(skillId))
        {
            val = SkillFix_RateIncList[skillId];
        }
        return val;
    }

    /// <summary>
    /// Adds rate to the skill's running total and creates the entry on first use. Example:
    /// AddSkillRateInc(3, 0.1f) followed by AddSkillRateInc(3, 0.05f) makes GetSkillRateInc(3)
    /// return 0.15.
    /// </summary>
    public void AddSkillRateInc(int skillId, float rate)
    {
        if (SkillFix_RateIncList.ContainsKey(skillId))
        {
            SkillFix_RateIncList[skillId] += rate;
        }
        else
        {
            SkillFix_RateIncList.Add(skillId, rate);
        }
    }

    /// <summary>
    /// 外界环境变化
    /// </summary>
    public event System.Action OnLanguageChanged;

    /// <summary>
    /// 游戏语言
    /// </summary>
    public int Language
    {
        // The setter flushes Pref3 at once and only then notifies OnLanguageChanged subscribers,
        // so a listener that reads Language already gets the new value.
        set
        {
            Pref3.SetInt("language", value);
            Pref3.Flush();
            if (OnLanguageChanged != null)
                OnLanguageChanged.Invoke();
        }
        get
        {
            // The system language only picks the fallback used when no language has been stored:
            // any Chinese variant gives 2, everything else gives 1. Once the setter has run, the
            // stored value wins whatever the system language is.
            int defLanguage;
            if (Application.systemLanguage == SystemLanguage.Chinese || Application.systemLanguage == SystemLanguage.ChineseSimplified)
            {
                defLanguage = 2;
            }
            else if (Application.systemLanguage == SystemLanguage.ChineseTraditional)
            {
                defLanguage = 2;
            }
            else
            {
                defLanguage = 1;
            }
            return Pref3.GetInt("language", defLanguage);
        }
    }


    /// <summary>
    /// 关卡结束后清除掉该关卡信息
    /// </summary>
    public void ClearLevelDrop()
    {
        // Zeroes every per-level tally that pick and PassLevelAward fill. PassLevelAwardAdRate,
        // the MaxDropNumber caps and the Temp run counters are not touched here.
        LevelDrop_BossCount = 0;
        LevelDrop_EnemyCount = 0;
        LevelDrop_CoinNumber = 0;
        LevelDrop_UpdatePart1Number = 0;
        LevelDrop_UpdatePart2Number = 0;
        LevelDrop_UpdatePart3Number = 0;
        DropStonePackageIndexList.Clear();
        DropGlassPackageIndexList.Clear();
        DropSaveCoverPackageIndexList.Clear();
        DropClosingPackageIndexList.Clear();
        DropPartList.Clear();
        PassLevelCoin = 0;
        PassLevelCoin2 = 0;
        PassLevelGlassPackageIndex = 0;
        PassLevelSaveCoverPackageIndex = 0;
        PassLevelClosingPackageIndex = 0;
    }



    /// <summary>
    /// 通关获得随机奖励
    /// </summary>
    public void PassLevelAward()
    {
        // Reads the static data of CurrentOpenLevel rather than taking a parameter, so
        // CurrentOpenLevel must still name the finished level when this runs.
        EasyExcelGenerated.level dp = StaticDataHelper.me.GetLevelData(Datapool.me.CurrentOpenLevel);
        // Both coin amounts are credited to the wallets at once and also kept in PassLevelCoin and
        // PassLevelCoin2 until ClearLevelDrop.
        PassLevelCoin = GUtil.Range(dp.PassLevelCoinMin, dp.PassLevelCoinMax);
        PassLevelCoin2 = GUtil.Range(dp.PassLevelCoin2Min, dp.PassLevelCoin2Max);
        Coin += PassLevelCoin;
        Coin2 += PassLevelCoin2;
        // Rolls from the highest tier down and stops at the first success. A tier's real chance is
        // therefore its own rate times the chance that every higher roll failed. If no roll
        // succeeds, the field keeps its previous value, which starts at 2 and is reset by neither
        // Reset nor ClearLevelDrop.
        if (GUtil.RandomBool(dp.PassLevel8AwardRate))
        {
            PassLevelAwardAdRate = 8;
        }
        else if (GUtil.RandomBool(dp.PassLevel7AwardRate))
        {
            PassLevelAwardAdRate = 7;
        }
        else if (GUtil.RandomBool(dp.PassLevel6AwardRate))
        {
            PassLevelAwardAdRate = 6;
        }
        else if (GUtil.RandomBool(dp.PassLevel5AwardRate))
        {
            PassLevelAwardAdRate = 5;
        }
        else if (GUtil.RandomBool(dp.PassLevel4AwardRate))
        {
            PassLevelAwardAdRate = 4;
        }
        else if (GUtil.RandomBool(dp.PassLevel3AwardRate))
        {
            PassLevelAwardAdRate = 3;
        }




    }
    /// <summary>
    /// 检查背包空间情况,
    /// </summary>
    /// <param name="LevelId"></param>
    /// <param name="boss"></param>
    /// <param name="EnemyRate"></param>
    public DropInfo Drop(int LevelId, bool boss, float EnemyRate)
    {
        // Picks at most one drop for a killed enemy by trying the categories in a fixed order and
        // returning on the first roll that succeeds, so earlier categories get the first chance.
        // Per-run MaxDropNumber caps are spent here, when the drop is decided, not when it is
        // picked up. hasCount is what has been recorded this level. Update parts count per unit,
        // but DropPartList counts distinct slots, not units. Non-coin categories are allowed only
        // while hasCount is below EnemyItemNumberMax, unless boss is true, which bypasses the cap.
        int hasCount = LevelDrop_UpdatePart1Number + LevelDrop_UpdatePart2Number + LevelDrop_UpdatePart3Number + DropStonePackageIndexList.Count + DropGlassPackageIndexList.Count +
                       DropSaveCoverPackageIndexList.Count + DropClosingPackageIndexList.Count + DropPartList.Count;
        EasyExcelGenerated.level dp = StaticDataHelper.me.GetLevelData(LevelId);
        // The stone, part and equipment chances are the product of the category rate, the
        // level-wide ItemRate and the enemy's EnemyRate. The element and coin rolls further down
        // leave EnemyRate out of the product.
        if (GUtil.RandomBool(dp.StoneRate * dp.ItemRate * EnemyRate) && MaxDropNumber_stone > 0 && (hasCount < dp.EnemyItemNumberMax || boss))
        {
            MaxDropNumber_stone--;
            return GetDropInfo(E_DropType.stone, dp, EnemyRate);
        }
        // Special and common parts draw from the same MaxDropNumber_part budget.
        if (GUtil.RandomBool(dp.SpecialPartRate * dp.ItemRate * EnemyRate) && MaxDropNumber_part > 0 && (hasCount < dp.EnemyItemNumberMax || boss))
        {
            MaxDropNumber_part--;
            return GetDropInfo(E_DropType.specialpart, dp, EnemyRate);
        }
        if (GUtil.RandomBool(dp.CommonPartRate * dp.ItemRate * EnemyRate) && MaxDropNumber_part > 0 && (hasCount < dp.EnemyItemNumberMax || boss))
        {
            MaxDropNumber_part--;
            return GetDropInfo(E_DropType.commonpart, dp, EnemyRate);
        }
        // Equipment drops work in two steps. First, each type that is still under its cap and fits
        // the level's EquipmentTypeMin..EquipmentTypeMax window joins the candidate list, and its
        // cap is decremented at that point. Then one candidate is picked at random, so caps of
        // types that are not picked are spent too. If no type qualifies, control falls through to
        // the update-part rolls.
        if (GUtil.RandomBool(dp.EquipmentRate * dp.ItemRate * EnemyRate) && (hasCount < dp.EnemyItemNumberMax || boss))
        {
            List<int> dropList = new List<int>();
            // Closing qualifies only when Min is exactly 1, and safecover only when Max is exactly
            // 3; glass needs 2 to lie inside the window. Example: Min 1 and Max 2 give the
            // candidates 1 and 2.
            if (MaxDropNumber_closing > 0 && dp.EquipmentTypeMin == 1)
            {
                MaxDropNumber_closing--;
                dropList.Add(1);
            }
            if (MaxDropNumber_glass > 0 && dp.EquipmentTypeMin <= 2 && dp.EquipmentTypeMax >= 2)
            {
                MaxDropNumber_glass--;
                dropList.Add(2);
            }
            if (MaxDropNumber_safecover > 0 && dp.EquipmentTypeMax == 3)
            {
                MaxDropNumber_safecover--;
                dropList.Add(3);
            }
            if (dropList.Count != 0)
            {
                // The cast to E_DropType requires the candidates 1, 2 and 3 to be the closing,
                // glass and safecover values of that enum.
                int idx = GUtil.Range(0, dropList.Count);
                return GetDropInfo(((E_DropType)dropList[idx]), dp, EnemyRate);
            }
        }
        // Update parts try the highest grade first.
        if (GUtil.RandomBool(dp.Element3Rate * dp.ItemRate) && (hasCount < dp.EnemyItemNumberMax || boss))
        {
            return GetDropInfo(E_DropType.updatepart3, dp, EnemyRate);
        }
        if (GUtil.RandomBool(dp.Element2Rate * dp.ItemRate) && (hasCount < dp.EnemyItemNumberMax || boss))
        {
            return GetDropInfo(E_DropType.updatepart2, dp, EnemyRate);
        }
        if (GUtil.RandomBool(dp.Element1Rate * dp.ItemRate) && (hasCount < dp.EnemyItemNumberMax || boss))
        {
            return GetDropInfo(E_DropType.updatepart1, dp, EnemyRate);
        }
        // Coins skip the per-level cap check entirely, so they can still drop after the cap has
        // been reached.
        if (GUtil.RandomBool(dp.CoinRate * dp.ItemRate))
        {
            return GetDropInfo(E_DropType.coin, dp, EnemyRate);
        }
        // A none result still passes through GetDropInfo and gets a rolled quality, but the switch
        // there sets no number or dataid for it.
        return GetDropInfo(E_DropType.none, dp, EnemyRate);
    }



    /// <summary>
    /// 开始生成掉落信息
    /// </summary>
    public DropInfo GetDropInfo(E_DropType type, EasyExcelGenerated.level data, float rate)
    {
        // Rolls a quality for every drop type, even where it goes unused, and then fills number,
        // dataid and the static record for the type. rate scales each quality chance, so a larger
        // rate raises the quality chances as well as the drop chance.
        DropInfo info = new DropInfo();
        info.type = type;

        // Quality is tried from 5 downwards and the first success wins. If all four rolls fail,
        // the item is quality 1.
        if (GUtil.RandomBool(data.EquipmentQuality5 * rate))
        {
            info.Quality = 5;
        }
        else if (GUtil.RandomBool(data.EquipmentQuality4 * rate))
        {
            info.Quality = 4;
        }
        else if (GUtil.RandomBool(data.EquipmentQuality3 * rate))
        {
            info.Quality = 3;
        }
        else if (GUtil.RandomBool(data.EquipmentQuality2 * rate))
        {
            info.Quality = 2;
        }
        else
        {
            info.Quality = 1;
        }
        switch (info.type)
        {
            case E_DropType.stone:
                info.number = 1;
                // The stone id is packed into decimal fields: StoneBase plus type ×100000000, gun
                // type ×1000000, attribute type ×10000, star ×100, plus skill. Each Max gets +1
                // because the code treats Range's upper end as excluded, as in the Range(0,
                // dropList.Count) index pick in Drop. Example: type 2, gun 3, attribute 5, star 4
                // and skill 7 give StoneBase + 203050407. ComposeStore relies on the star sitting
                // in the hundreds field.
                info.dataid = data.StoneBase +
                              GUtil.Range(data.StoneTypeMin, data.StoneTypeMax + 1) * 100000000 +
                              GUtil.Range(data.StoneGunTypeMin, data.StoneGunTypeMax + 1) * 1000000 +
                              GUtil.Range(data.StoneAttributeTypeMin, data.StoneAttributeTypeMax + 1) * 10000 +
                              GUtil.Range(data.StoneStarMin, data.StoneStarMax + 1) * 100 +
                              GUtil.Range(data.StoneSkillMin, data.StoneSkillMax + 1);
                break;
            case E_DropType.closing:
                info.number = 1;
                // Equipment ids add quality ×100000, a type digit in the thousands (1000, 2000 or
                // 3000 for the three types) and the level ID. Example: a quality 4 glass on level
                // 12 gives EquipmentBase + 402012. A level ID of 1000 or more would run into the
                // type digit.
                info.dataid = data.EquipmentBase +
                              info.Quality * 100000 +
                              1000 + data.ID;
                info.equipment = StaticDataHelper.me.GetEquipmentData(info.dataid);
                break;
            case E_DropType.glass:
                info.number = 1;
                info.dataid = data.EquipmentBase +
                              info.Quality * 100000 +
                              2000 + data.ID;
                info.equipment = StaticDataHelper.me.GetEquipmentData(info.dataid);
                break;
            case E_DropType.safecover:
                info.number = 1;
                info.dataid = data.EquipmentBase +
                              info.Quality * 100000 +
                              3000 + data.ID;
                info.equipment = StaticDataHelper.me.GetEquipmentData(info.dataid);
                break;
            case E_DropType.coin:
                // The coin amount uses CoinMin and CoinMax as given, without the +1 applied to the
                // stone fields.
                info.number = GUtil.Range(data.CoinMin, data.CoinMax);
                break;
            case E_DropType.updatepart1:
                info.number = 1;
                break;
            case E_DropType.updatepart2:
                info.number = 1;
                break;
            case E_DropType.updatepart3:
                info.number = 1;
                break;
            case E_DropType.commonpart:
                // With Range's upper end treated as excluded, Range(1, 3) yields 1 or 2, so each
                // of the two common parts comes with even odds.
                info.dataid = GUtil.Range(1, 3) == 1 ? data.CommonPart1 : data.CommonPart2;
                info.number = 1;
                info.part = StaticDataHelper.me.GetPartData(info.dataid);
                break;
            case E_DropType.specialpart:
                info.number = 1;
                info.dataid = data.SpecialPartNumber;
                info.part = StaticDataHelper.me.GetPartData(info.dataid);
                break;
            case E_DropType.none:
                break;
        }
        return info;
    }


    /// <summary>
    /// 捡道具.
    /// </summary>
    /// <param name="item">Item.</param>
    /// <param name="saveToDropList">If set to <c>true</c> save drop list.</param>
    public int pick(Item item, bool saveToDropList)
    {
        // Credits a picked-up item to the player: it shows the pickup message, plays the sound,
        // then stores the item in its package or counter. With saveToDropList set, it also records
        // the item in this level's tallies, which ClearLevelDrop empties and Drop uses for its
        // cap. It returns the slot from AddPackageItem for parts, equipment and stones, and 0 for
        // update parts and coins, which never take a package slot.
        EasyExcelGenerated.level dp = StaticDataHelper.me.GetLevelData(Datapool.me.CurrentOpenLevel);
        // packtype starts as the drop type's number; the equipment cases overwrite it with the
        // package type number that their AddPackageItem calls cast to E_PackageType.
        int packtype = (int)item.info.type;
        int dataId = item.info.dataid;
        int packageindex = 0;
        DropPart thispart = null;
        switch (item.info.type)
        {
            case E_DropType.commonpart:
                Startup.me.BattleMsg.ShowMsg(GUtil.GetLanguageString(731), item.info.part.IconPath);
                Startup.me.playSound(2);
                // DropPartList groups parts by this slot index. A second pickup that lands in the
                // same stack bumps the existing entry instead of adding a new one.
                packageindex = AddPackageItem(E_PackageType.part, dataId, 1);
                if (saveToDropList)
                {
                    for (int i = 0; i < DropPartList.Count; i++)
                    {
                        if (DropPartList[i].PackageIndex == packageindex)
                        {
                            DropPartList[i].number++;
                            thispart = DropPartList[i];
                        }
                    }
                    if (thispart == null)
                    {
                        thispart = new DropPart();
                        thispart.PackageIndex = packageindex;
                        thispart.number = 1;
                        DropPartList.Add(thispart);
                    }
                }
                break;
            case E_DropType.specialpart:
                Startup.me.BattleMsg.ShowMsg(GUtil.GetLanguageString(732), item.info.part.IconPath);
                Startup.me.playSound(2);
                packageindex = AddPackageItem(E_PackageType.part, dataId, 1);
                if (saveToDropList)
                {
                    for (int i = 0; i < DropPartList.Count; i++)
                    {
                        if (DropPartList[i].PackageIndex == packageindex)
                        {
                            DropPartList[i].number++;
                            thispart = DropPartList[i];
                        }
                    }
                    if (thispart == null)
                    {
                        thispart = new DropPart();
                        thispart.PackageIndex = packageindex;
                        thispart.number = 1;
                        DropPartList.Add(thispart);
                    }
                }
                break;
            case E_DropType.glass:
                // The literals 2, 3 and 1 in these cases are cast to E_PackageType, so they must
                // match that enum's glasses, safecover and clothing values.
                packtype = 2;
                Startup.me.BattleMsg.ShowMsg(GUtil.GetLanguageString(733), item.info.equipment.IconPath);
                Startup.me.playSound(5);
                packageindex = AddPackageItem(((E_PackageType)packtype), dataId, 1);
                if (saveToDropList)
                {
                    DropGlassPackageIndexList.Add(packageindex);
                }
                // TempGetEquiment counts every equipment pickup in the run, whether or not it is
                // saved to the drop list.
                TempGetEquiment++;
                break;
            case E_DropType.safecover:
                packtype = 3;
                Startup.me.BattleMsg.ShowMsg(GUtil.GetLanguageString(734), item.info.equipment.IconPath);
                Startup.me.playSound(5);
                packageindex = AddPackageItem(((E_PackageType)packtype), dataId, 1);
                if (saveToDropList)
                {
                    DropSaveCoverPackageIndexList.Add(packageindex);
                }
                TempGetEquiment++;
                break;
            case E_DropType.closing:
                packtype = 1;
                Startup.me.BattleMsg.ShowMsg(GUtil.GetLanguageString(735), item.info.equipment.IconPath);
                Startup.me.playSound(5);
                packageindex = AddPackageItem(((E_PackageType)packtype), dataId, 1);
                if (saveToDropList)
                {
                    DropClosingPackageIndexList.Add(packageindex);
                }
                TempGetEquiment++;
                break;
            case E_DropType.updatepart1:
                Startup.me.BattleMsg.ShowMsg(GUtil.GetLanguageString(736), Contant.JuniorPartIconPath);
                Startup.me.playSound(3);
                if (saveToDropList)
                {
                    LevelDrop_UpdatePart1Number++;
                }
                // Update parts go straight to the persistent counters in PlayerDataInfo.
                UpdatePart1++;
                break;
            case E_DropType.updatepart2:
                Startup.me.BattleMsg.ShowMsg(GUtil.GetLanguageString(737), Contant.MiddlePartIconPath);
                Startup.me.playSound(3);
                if (saveToDropList)
                {
                    LevelDrop_UpdatePart2Number++;
                }
                UpdatePart2++;
                break;
            case E_DropType.updatepart3:
                Startup.me.BattleMsg.ShowMsg(GUtil.GetLanguageString(738), Contant.SeniorPartIconPath);
                Startup.me.playSound(3);
                if (saveToDropList)
                {
                    LevelDrop_UpdatePart3Number++;
                }
                UpdatePart3++;
                break;
            case E_DropType.stone:
                packageindex = AddPackageItem(E_PackageType.stone, dataId, 1);
                // The message reads the stone's Star from static data, so the dataid built in
                // GetDropInfo must exist in that table.
                EasyExcelGenerated.Stone sd = StaticDataHelper.me.GetStoreData(dataId);
                Startup.me.BattleMsg.ShowMsg(GUtil.GetLanguageString(382) + sd.Star + GUtil.GetLanguageString(739), sd.CellIncoPath);
                Startup.me.playSound(6);
                if (saveToDropList)
                {
                    DropStonePackageIndexList.Add(packageindex);
                }
                break;
            case E_DropType.coin:
                Startup.me.BattleMsg.ShowMsg(GUtil.GetLanguageString(382) + " " + item.info.number + " " + GUtil.GetLanguageString(383), Contant.CoinPath);
                Startup.me.playSound(4);
                if (saveToDropList)
                {
                    LevelDrop_CoinNumber += item.info.number;
                }
                // Coins are added to the wallet and to the run total TempGetCoin.
                // LevelDrop_CoinNumber only tracks them when saveToDropList is set.
                Coin += item.info.number;
                TempGetCoin += item.info.number;
                break;
        }
        return packageindex;
	}





    /// <summary>
    /// Sums the free units over all usable slots: an empty slot counts as a full stack, an occupied
    /// one as its remaining room. Example with a stack limit of 10 and three slots holding 4,
    /// nothing and 10: 6 + 10 + 0 = 16. The sum ignores which item a stack holds. AddPackageItem,
    /// by contrast, stacks only onto the same static id, so this figure can be larger than what one
    /// particular item can use.
    /// </summary>
    public int GetItemCanAddNumber(E_PackageType type)
    {
        int val = 0;
        int usableNumber = GetPackageUsableNumber(type);
        for (int i = 1; i <= usableNumber; i++)
        {
            if (GetPackageItemHas(type, i))
            {
                val += Contant.GetPackageMaxNumber(type) - GetPackageItemNumber(type, i);
            }
            else
            {
                val += Contant.GetPackageMaxNumber(type);
            }
        }
        return val;
    }



    /// <summary>
    /// Slots 1 to PackageBaseNumber plus the purchased extras are usable. Every slot loop in this
    /// class uses this value as its upper bound.
    /// </summary>
    public int GetPackageUsableNumber(E_PackageType type)
    {
        return Contant.PackageBaseNumber + PlayerDataInfo.me.GetExtraPackageNumber(type);
    }

    /// <summary>
    /// Buys one extra slot for the package type with Coin2. The price row is chosen by the number
    /// of extras already bought, so each purchase reads the next row. Nothing happens at the
    /// MaxExtraPackageNumber limit or when Coin2 is too low.
    /// </summary>
    public void AddExtraPackageNumber(E_PackageType type)
    {
        int extraNumber = PlayerDataInfo.me.GetExtraPackageNumber(type);
        if (extraNumber >= Contant.MaxExtraPackageNumber) return;
        EasyExcelGenerated.packageextraprice packagePriceData = StaticDataHelper.me.GetPackageextraprice(extraNumber);
        if (Coin2 < packagePriceData.coin)
        {
            return;
        }
        // Coin2 is taken before the slot count changes, and Pref3 is flushed after both.
        Coin2 -= packagePriceData.coin;
        PlayerDataInfo.me.SetExtraPackageNumber(type, extraNumber + 1);
        Pref3.Flush();
    }





    /// <summary>
    /// Each slot field has its own key, taken from a StringCache1 table indexed by the package type
    /// number and the 1-based slot. The methods in this class read and write slot state only
    /// through these accessors.
    /// </summary>
    public bool GetPackageItemHas(E_PackageType type, int index)
    {
        return Pref3.GetBool(StringCache1.PackageItemHas[(int)type][index]);
	}
	public void SetPackageItemHas(E_PackageType type, int index, bool has)
	{
        Pref3.SetBool(StringCache1.PackageItemHas[(int)type][index], has);
	}


    public string GetPackageItemGUID(E_PackageType type, int index)
    {
        return Pref3.GetString(StringCache1.PackageItemGUID[(int)type][index]);
	}
	public void SetPackageItemGUID(E_PackageType type, int index, string id)
	{
        Pref3.SetString(StringCache1.PackageItemGUID[(int)type][index], id);
	}

    public int GetPackageItemStaticID(E_PackageType type, int index)
    {
        return Pref3.GetInt(StringCache1.PackageItemTypeId[(int)type][index]);
	}
	public void SetPackageItemStaticID(E_PackageType type, int index, int id)
	{
        Pref3.SetInt(StringCache1.PackageItemTypeId[(int)type][index], id);
	}


    public bool GetPackageItemLocked(E_PackageType type, int index)
    {
        return Pref3.GetBool(StringCache1.PackageItemLocked[(int)type][index]);
    }
    public void SetPackageItemLocked(E_PackageType type, int index, bool locked)
    {
        Pref3.SetBool(StringCache1.PackageItemLocked[(int)type][index], locked);
    }

    public void SetPackageItemEquip(E_PackageType type, int index, bool equiped)
	{
        Pref3.SetBool(StringCache1.PackageItemEquiped[(int)type][index], equiped);
	}
	public bool GetPackageItemEquip(E_PackageType type, int index)
	{
        return Pref3.GetBool(StringCache1.PackageItemEquiped[(int)type][index]);
    }

	/// <summary>
	/// AttributeIndex selects one of five key tables; any other index writes nothing.
	/// </summary>
	public void SetPackageItemAttributeType(E_PackageType type, int PackageIndex, int AttributeIndex, int AttributeType)
    {
        if (AttributeIndex == 1)
        {
            Pref3.SetInt(StringCache1.PackageItemAttrType1[(int)type][PackageIndex], AttributeType);
        }
        if (AttributeIndex == 2)
        {
            Pref3.SetInt(StringCache1.PackageItemAttrType2[(int)type][PackageIndex], AttributeType);
        }
        if (AttributeIndex == 3)
        {
            Pref3.SetInt(StringCache1.PackageItemAttrType3[(int)type][PackageIndex], AttributeType);
        }
        if (AttributeIndex == 4)
        {
            Pref3.SetInt(StringCache1.PackageItemAttrType4[(int)type][PackageIndex], AttributeType);
        }
        if (AttributeIndex == 5)
        {
            Pref3.SetInt(StringCache1.PackageItemAttrType5[(int)type][PackageIndex], AttributeType);
        }
    }

    /// <summary>
    /// Returns -1 for an AttributeIndex outside 1–5, the same marker DeletePackageItem writes into
    /// cleared attributes.
    /// </summary>
    public int GetPackageItemAttributeType(E_PackageType type, int PackageIndex, int AttributeIndex)
    {
        if (AttributeIndex == 1)
        {
            return Pref3.GetInt(StringCache1.PackageItemAttrType1[(int)type][PackageIndex]);
        }
        if (AttributeIndex == 2)
        {
            return Pref3.GetInt(StringCache1.PackageItemAttrType2[(int)type][PackageIndex]);
        }
        if (AttributeIndex == 3)
        {
            return Pref3.GetInt(StringCache1.PackageItemAttrType3[(int)type][PackageIndex]);
        }
        if (AttributeIndex == 4)
        {
            return Pref3.GetInt(StringCache1.PackageItemAttrType4[(int)type][PackageIndex]);
        }
        if (AttributeIndex == 5)
        {
            return Pref3.GetInt(StringCache1.PackageItemAttrType5[(int)type][PackageIndex]);
        }
        return -1;
    }

    public void SetPackageItemAttributeNumber(E_PackageType type, int PackageIndex, int AttributeIndex, float AttributeNumber)
    {
        if (AttributeIndex == 1)
        {
            Pref3.SetFloat(StringCache1.PackageItemAttrValue1[(int)type][PackageIndex], AttributeNumber);
        }
        if (AttributeIndex == 2)
        {
            Pref3.SetFloat(StringCache1.PackageItemAttrValue2[(int)type][PackageIndex], AttributeNumber);
        }
        if (AttributeIndex == 3)
        {
            Pref3.SetFloat(StringCache1.PackageItemAttrValue3[(int)type][PackageIndex], AttributeNumber);
        }
        if (AttributeIndex == 4)
        {
            Pref3.SetFloat(StringCache1.PackageItemAttrValue4[(int)type][PackageIndex], AttributeNumber);
        }
        if (AttributeIndex == 5)
        {
            Pref3.SetFloat(StringCache1.PackageItemAttrValue5[(int)type][PackageIndex], AttributeNumber);
        }
    }

    /// <summary>
    /// Uses the same five-table layout as the type accessors and returns -1 outside 1–5.
    /// </summary>
    public float GetPackageItemAttributeNumber(E_PackageType type, int PackageIndex, int AttributeIndex)
    {
        if (AttributeIndex == 1)
        {
            return Pref3.GetFloat(StringCache1.PackageItemAttrValue1[(int)type][PackageIndex]);
        }
        if (AttributeIndex == 2)
        {
            return Pref3.GetFloat(StringCache1.PackageItemAttrValue2[(int)type][PackageIndex]);
        }
        if (AttributeIndex == 3)
        {
            return Pref3.GetFloat(StringCache1.PackageItemAttrValue3[(int)type][PackageIndex]);
        }
        if (AttributeIndex == 4)
        {
            return Pref3.GetFloat(StringCache1.PackageItemAttrValue4[(int)type][PackageIndex]);
        }
        if (AttributeIndex == 5)
        {
            return Pref3.GetFloat(StringCache1.PackageItemAttrValue5[(int)type][PackageIndex]);
        }
        return -1;
    }
    public int GetPackageItemNumber(E_PackageType type, int index)
    {
        return Pref3.GetInt(StringCache1.PackageItemCount[(int)type][index]);
    }
    /// <summary>
    /// Refuses counts above the per-type stack limit and returns false without writing. Lower
    /// values, including 0, are stored as given.
    /// </summary>
    public bool SetPackageItemNumber(E_PackageType type, int index, int number)
	{
		if (number > Contant.GetPackageMaxNumber(type))
		{
			return false;
		}
        Pref3.SetInt(StringCache1.PackageItemCount[(int)type][index], number);
        return true;
	}


    public void SetPackageItemNew(E_PackageType type, int index, bool isnew)
    {
        Pref3.SetBool(StringCache1.PackageItemNew[(int)type][index], isnew);
    }
    public bool GetPackageItemNew(E_PackageType type, int index)
    {
        return Pref3.GetBool(StringCache1.PackageItemNew[(int)type][index]);
    }

    /// <summary>
    /// Gun ids are 1-based: id n uses key n-1. Level and star default to 1 when nothing has been
    /// stored.
    /// </summary>
    public int GetGunLevel(int gunid)
    {
        return Pref3.GetInt(StringCache1.GunLevel[gunid - 1], 1);
    }

    /// <summary>
    /// Besides storing the level, this pushes it to the leaderboard, recomputes selectGunLevelData
    /// and refreshes the achievement UI. The recompute runs for any gun, not just the selected one.
    /// </summary>
    public void SetGunLevel(int gunid, int level)
    {
        Pref3.SetInt(StringCache1.GunLevel[gunid - 1], level);
        GameCenterManager.me.GunLevelLeaderboard(gunid, level);
        UpdateSelectGunData();
        Startup.me.UI_Achievement.Refresh();
    }

    public int GetGunStar(int gunid)
    {
        return Pref3.GetInt(StringCache1.GunStar[gunid - 1], 1);
    }

    /// <summary>
    /// A star change also refreshes selectGunLevelData, because the level data lookup is keyed by
    /// both level and star.
    /// </summary>
    public void SetGunStar(int gunid, int star)
    {
        Pref3.SetInt(StringCache1.GunStar[gunid - 1], star);
        UpdateSelectGunData();
    }

    public bool GetGunHave(int gunid)
    {
        return Pref3.GetBool(StringCache1.GunHas[(gunid - 1)]);
    }

    public void SetGunHave(int gunid)
    {
        Pref3.SetBool(StringCache1.GunHas[(gunid - 1)], true);
    }
    public bool GetRoleHave(int roleid)
    {
        return Pref3.GetBool(StringCache1.RoleUnlock[roleid - 1]);
    }
    public void SetRoleHave(int roleid)
    {
        Pref3.SetBool(StringCache1.RoleUnlock[(roleid - 1)], true);
    }

    /// <summary>
    /// Sells a whole equipment slot for the equipment's static Coin price, which does not depend on
    /// the stack count. GetCoin, the lifetime statistic, rises at once, while the wallet Coin is
    /// paid out over the next frames by Update.
    /// </summary>
    public bool SellEquip(E_PackageType type, int index)
    {
        if (type != E_PackageType.glasses && type != E_PackageType.safecover && type != E_PackageType.clothing)
        {
            return false;
        }
        if (!GetPackageItemHas(type, index))
        {
            return false;
        }
        int num = GetPackageItemNumber(type, index);
        int equipcoin = 0;
        equipcoin = GetPackageItemData(type, index).equipment.Coin;
        // The sale amount is queued for the coin animation before the item is deleted, from the
        // sale price read while the slot still exists.
        resultCoin += equipcoin;
        isStartLerp = true;
        GetCoin += equipcoin;
        DeletePackageItem(type, index);
        return true;
    }

    /// <summary>
    /// resultCoin is the amount still owed to the wallet. isStartLerp and timer drive the payout in
    /// Update.
    /// </summary>
    private int resultCoin;
    private bool isStartLerp = false;
    private float timer = 0;
    /// <summary>
    /// This animates the coin counter after a sale. It adds up to 3 per frame for 0.5 s, then adds
    /// whatever is left, so the wallet always gains the full amount held in resultCoin.
    /// </summary>
    void Update()
    {
        // A sale during a running payout adds to resultCoin without resetting timer, so the extra
        // amount shares the rest of the same 0.5 s window.
        if (isStartLerp)
        {
            timer += Time.deltaTime;
            if (resultCoin > 0)
            {
                int step = Mathf.Min(3, resultCoin);
                Coin += step;
                resultCoin -= step;
            }
        }
        // Example at 60 frames per second: a 20-coin sale drains in 7 frames (six steps of 3, then
        // 2). A 300-coin sale pays about 30 × 3 = 90 during the window, and the remaining 210
        // lands here at once.
        if (timer >= 0.5f)
        {
            isStartLerp = false;
            timer = 0;
            Coin += resultCoin;
            resultCoin = 0;
        }
    }

    /// <summary>
    /// Compacts each package type in turn; every call raises OnStoreSorted.
    /// </summary>
    public void SortAllPackage()
    {
        SortPackage(E_PackageType.glasses);
        SortPackage(E_PackageType.part);
        SortPackage(E_PackageType.safecover);
        SortPackage(E_PackageType.stone);
        SortPackage(E_PackageType.clothing);
    }

    /// <summary>
    /// Moves the occupied slots to the front in their original order, then clears the tail. The
    /// k-th occupied slot always sits at an index of k or more. Each write to slot i therefore
    /// lands at or before its own source and never on a slot still waiting to be read, so counts
    /// and attributes can be copied straight from their old slots.
    /// </summary>
    public void SortPackage(E_PackageType type)
    {
        List<PackageItemData> itemList = new List<PackageItemData>();
        for (int i = 1; i <= GetPackageUsableNumber(type); i++)
        {
            PackageItemData itemData = GetPackageItemData(type, i);
            if (itemData != null && itemData.Has)
            {
                itemList.Add(itemData);
            }
        }
        for (int i = 1; i <= itemList.Count; i++)
        {
            PackageItemData itemData = itemList[i - 1];
            SetPackageItemHas(type, i, true);
            SetPackageItemGUID(type, i, itemData.GUID);
            SetPackageItemStaticID(type, i, itemData.TypeId);
            SetPackageItemLocked(type, i, itemData.Locked);
            SetPackageItemEquip(type, i, itemData.Equiped);
            SetPackageItemNumber(type, i, GetPackageItemNumber(type, itemData.index));
            // Parts carry no attributes, stones one and equipment five. This has to match what
            // AddPackageItem writes and what DeletePackageItem clears.
            int attrCount = type == E_PackageType.part ? 0 : (type == E_PackageType.stone ? 1 : 5);
            for (int a = 1; a <= attrCount; a++)
            {
                SetPackageItemAttributeType(type, i, a, GetPackageItemAttributeType(type, itemData.index, a));
                SetPackageItemAttributeNumber(type, i, a, GetPackageItemAttributeNumber(type, itemData.index, a));
            }

        }

        // Slots after the last moved item are wiped with DeletePackageItem, which also removes the
        // old copies the moves left behind.
        for (int i = itemList.Count + 1; i <= GetPackageUsableNumber(type); i++)
        {
            DeletePackageItem(type, i);
        }
        if (OnStoreSorted != null)
            OnStoreSorted.Invoke();
    }

    /// <summary>
    /// 添加一定数量的道具到背包 返回第一个的位置
    /// </summary>
    public int AddPackageItem(E_PackageType type, int StaticDataId, int number)
    {
        // Works in two passes. The first only checks that number units fit: it counts the free
        // room in stacks of the same static id and full room in empty slots. The second tops up
        // matching stacks in slot order, then fills empty slots with a new GUID and freshly rolled
        // attributes. A failed check writes nothing and returns -1; success returns the slot that
        // took the last unit. Example: limit 10, 25 units, slot 1 holds 7, slots 2–4 empty: slot 1
        // goes to 10, slots 2 and 3 take 10 each, slot 4 gets 2, returning 4.
        int numbercount = number;
        int firstsetidx = -1;
        //检查背包是否放得下
        for (int i = 1; i <= GetPackageUsableNumber(type); i++)
        {
            if (GetPackageItemHas(type, i))
            {
                if (GetPackageItemStaticID(type, i) == StaticDataId)
                {
                    // Stacks holding a different item are skipped and add no room.
                    numbercount -= Contant.GetPackageMaxNumber(type) - GetPackageItemNumber(type, i);
                    if (numbercount <= 0)
                    {
                        break;
                    }
                }
            }
            else
            {
                numbercount -= Contant.GetPackageMaxNumber(type);
                if (numbercount <= 0)
                {
                    break;
                }
            }
        }

        //如果依然大于0 表示背包放不下 返回-1 表示失败
        if (numbercount > 0)
        {
            return firstsetidx;
        }

        //否则就添加道具;
        numbercount = number;
        for (int i = 1; i <= GetPackageUsableNumber(type); i++)
        {
            // Existing stacks are topped up first, so a new slot is opened only once every
            // matching stack is full.
            if (GetPackageItemHas(type, i) && GetPackageItemStaticID(type, i) == StaticDataId)
            {
                int curnumber = GetPackageItemNumber(type, i);
                //这一格剩余空间
                int canAddNumber = Contant.GetPackageMaxNumber(type) - curnumber;
                int setNumber;
                if (canAddNumber >= numbercount)
                {
                    setNumber = numbercount;
                }
                else
                {
                    setNumber = canAddNumber;
                }
                SetPackageItemNumber(type, i, curnumber + setNumber);
                numbercount -= setNumber;
                if (numbercount <= 0)
                {
                    firstsetidx = i;
                    break;
                }
            }
        }
        if (numbercount > 0)
        {
            for (int i = 1; i <= GetPackageUsableNumber(type); i++)
            {
                if (!GetPackageItemHas(type, i))
                {
                    int startNumber = 0;
                    // startNumber is always 0 here, so a new slot can take a full stack.
                    int canAddNumber = Contant.GetPackageMaxNumber(type) - startNumber;
                    SetPackageItemHas(type, i, true);
                    // Each newly opened slot gets its own GUID. Gun slots and equip links refer to
                    // items by this GUID, so it has to stay unique per slot.
                    SetPackageItemGUID(type, i, GUtil.NewGuid());
                    SetPackageItemStaticID(type, i, StaticDataId);
                    if (type == E_PackageType.glasses || type == E_PackageType.safecover || type == E_PackageType.clothing)
                    {
                        EasyExcelGenerated.equipment data = StaticDataHelper.me.GetEquipmentData(StaticDataId);
                        if (data != null)
                        {
                            // Base attributes 1–3 are written only up to BaseCount, each with a
                            // value drawn between its Down and Up bounds.
                            if (data.BaseCount > 0)
                            {
                                SetPackageItemAttributeType(type, i, 1, data.AttributeType1);
                                SetPackageItemAttributeNumber(type, i, 1, GUtil.Range(data.AttributeNumberDown1, data.AttributeNumberUp1));
                            }
                            if (data.BaseCount > 1)
                            {
                                SetPackageItemAttributeType(type, i, 2, data.AttributeType2);
                                SetPackageItemAttributeNumber(type, i, 2, GUtil.Range(data.AttributeNumberDown2, data.AttributeNumberUp2));
                            }
                            if (data.BaseCount > 2)
                            {
                                SetPackageItemAttributeType(type, i, 3, data.AttributeType3);
                                SetPackageItemAttributeNumber(type, i, 3, GUtil.Range(data.AttributeNumberDown3, data.AttributeNumberUp3));
                            }
                            // One of eight expand entries is drawn for attribute 4. The draw
                            // happens even when ExpandCount is 0; in that case it only shapes the
                            // list built below.
                            int attrRandomExpand1 = GUtil.Range(1, 9);
                            if (data.ExpandCount > 0)
                            {
                                switch (attrRandomExpand1)
                                {
                                    case 1:
                                        SetPackageItemAttributeType(type, i, 4, data.ExpandType1);
                                        SetPackageItemAttributeNumber(type, i, 4, GUtil.Range(data.ExpandAttributeDown1, data.ExpandAttributeUp1));
                                        break;
                                    case 2:
                                        SetPackageItemAttributeType(type, i, 4, data.ExpandType2);
                                        SetPackageItemAttributeNumber(type, i, 4, GUtil.Range(data.ExpandAttributeDown2, data.ExpandAttributeUp2));
                                        break;
                                    case 3:
                                        SetPackageItemAttributeType(type, i, 4, data.ExpandType3);
                                        SetPackageItemAttributeNumber(type, i, 4, GUtil.Range(data.ExpandAttributeDown3, data.ExpandAttributeUp3));
                                        break;
                                    case 4:
                                        SetPackageItemAttributeType(type, i, 4, data.ExpandType4);
                                        SetPackageItemAttributeNumber(type, i, 4, GUtil.Range(data.ExpandAttributeDown4, data.ExpandAttributeUp4));
                                        break; ;
                                    case 5:
                                        SetPackageItemAttributeType(type, i, 4, data.ExpandType5);
                                        SetPackageItemAttributeNumber(type, i, 4, GUtil.Range(data.ExpandAttributeDown5, data.ExpandAttributeUp5));
                                        break;
                                    case 6:
                                        SetPackageItemAttributeType(type, i, 4, data.ExpandType6);
                                        SetPackageItemAttributeNumber(type, i, 4, GUtil.Range(data.ExpandAttributeDown6, data.ExpandAttributeUp6));
                                        break;
                                    case 7:
                                        SetPackageItemAttributeType(type, i, 4, data.ExpandType7);
                                        SetPackageItemAttributeNumber(type, i, 4, GUtil.Range(data.ExpandAttributeDown7, data.ExpandAttributeUp7));
                                        break;
                                    case 8:
                                        SetPackageItemAttributeType(type, i, 4, data.ExpandType8);
                                        SetPackageItemAttributeNumber(type, i, 4, GUtil.Range(data.ExpandAttributeDown8, data.ExpandAttributeUp8));
                                        break;
                                }
                            }
                            // Attribute 5 draws from the seven entries left after removing
                            // attribute 4's pick, so the two expand attributes always come from
                            // different entries. Example: if entry 3 went to attribute 4, the list
                            // is 1, 2, 4, 5, 6, 7, 8, and an index from 0 to 6 selects from it.
                            List<int> lastRandom = new List<int>();
                            for (int j = 1; j <= 8; j++)
                            {
                                if (j != attrRandomExpand1)
                                {
                                    lastRandom.Add(j);
                                }
                            }
                            int idex = GUtil.Range(0, 7);
                            int attrRandomExpand2 = lastRandom[idex];
                            if (data.ExpandCount > 1)
                            {
                                switch (attrRandomExpand2)
                                {
                                    case 1:
                                        SetPackageItemAttributeType(type, i, 5, data.ExpandType1);
                                        SetPackageItemAttributeNumber(type, i, 5, GUtil.Range(data.ExpandAttributeDown1, data.ExpandAttributeUp1));
                                        break;
                                    case 2:
                                        SetPackageItemAttributeType(type, i, 5, data.ExpandType2);
                                        SetPackageItemAttributeNumber(type, i, 5, GUtil.Range(data.ExpandAttributeDown2, data.ExpandAttributeUp2));
                                        break;
                                    case 3:
                                        SetPackageItemAttributeType(type, i, 5, data.ExpandType3);
                                        SetPackageItemAttributeNumber(type, i, 5, GUtil.Range(data.ExpandAttributeDown3, data.ExpandAttributeUp3));
                                        break;
                                    case 4:
                                        SetPackageItemAttributeType(type, i, 5, data.ExpandType4);
                                        SetPackageItemAttributeNumber(type, i, 5, GUtil.Range(data.ExpandAttributeDown4, data.ExpandAttributeUp4));
                                        break; ;
                                    case 5:
                                        SetPackageItemAttributeType(type, i, 5, data.ExpandType5);
                                        SetPackageItemAttributeNumber(type, i, 5, GUtil.Range(data.ExpandAttributeDown5, data.ExpandAttributeUp5));
                                        break;
                                    case 6:
                                        SetPackageItemAttributeType(type, i, 5, data.ExpandType6);
                                        SetPackageItemAttributeNumber(type, i, 5, GUtil.Range(data.ExpandAttributeDown6, data.ExpandAttributeUp6));
                                        break;
                                    case 7:
                                        SetPackageItemAttributeType(type, i, 5, data.ExpandType7);
                                        SetPackageItemAttributeNumber(type, i, 5, GUtil.Range(data.ExpandAttributeDown7, data.ExpandAttributeUp7));
                                        break;
                                    case 8:
                                        SetPackageItemAttributeType(type, i, 5, data.ExpandType8);
                                        SetPackageItemAttributeNumber(type, i, 5, GUtil.Range(data.ExpandAttributeDown8, data.ExpandAttributeUp8));
                                        break;
                                }
                            }
                        }
                    }
                    // Stones get a single attribute from the stone table.
                    if (type == E_PackageType.stone)
                    {
                        EasyExcelGenerated.Stone data = StaticDataHelper.me.GetStoreData(StaticDataId);
                        SetPackageItemAttributeType(type, i, 1, data.AttributeType);
                        SetPackageItemAttributeNumber(type, i, 1, GUtil.Range(data.AttributeNumberDown1, data.AttributeNumberUp1));
                    }
                    // For a new slot, setNumber is the smaller of the full stack limit and the
                    // units still to place.
                    int setNumber;
                    if (canAddNumber >= numbercount)
                    {
                        setNumber = numbercount;
                    }
                    else
                    {
                        setNumber = canAddNumber;
                    }
                    SetPackageItemNumber(type, i, setNumber);
                    numbercount -= setNumber;
                    if (numbercount <= 0)
                    {
                        firstsetidx = i;
                        break;
                    }
                }
            }
        }
        // This is reached once the item has been added.
        if (type == E_PackageType.part || type == E_PackageType.stone)
        {
            // Only the part and stone packages notify; equipment adds raise nothing.
            if(OnPartNumChanged!=null)
            {
                OnPartNumChanged();
            }
        }
        return firstsetidx;
    }

    /// <summary>
    /// Total units of one static id across all stacks of the package. ForgeGun and AddStarGun
    /// compare this total with their requirements.
    /// </summary>
    public int GetPackageItemNumberByStaticDataId(E_PackageType type, int StaticDataId)
    {
        int val = 0;
        for (int i = 1; i <= GetPackageUsableNumber(type); i++)
        {
            if (GetPackageItemHas(type, i) && GetPackageItemStaticID(type, i) == StaticDataId)
            {
                val += GetPackageItemNumber(type, i);
            }
        }
        return val;
    }

    /// <summary>
    /// Counts the usable slots that hold no item.
    /// </summary>
    public int GetPackageEmptyNumber(E_PackageType type)
    {
        int val = 0;
        for (int i = 1; i <= GetPackageUsableNumber(type); i++)
        {
            if (!GetPackageItemHas(type, i))
            {
                val++;
            }
        }
        return val;
    }

    /// <summary>
    /// Resets every field of a slot to its empty value, including the equip flag. Attributes are
    /// marked with -1: one for stones and all five for equipment; part slots have no attributes to
    /// clear. Gun slot GUIDs and equipped GUIDs that pointed at this item are left as they are.
    /// </summary>
    public void DeletePackageItem(E_PackageType type, int idx)
    {
        SetPackageItemHas(type, idx, false);
        SetPackageItemGUID(type, idx, "");
        SetPackageItemStaticID(type, idx, 0);
        SetPackageItemLocked(type, idx, false);
        SetPackageItemEquip(type, idx, false);
        SetPackageItemNumber(type, idx, 0);
        if (type == E_PackageType.stone || type == E_PackageType.glasses || type == E_PackageType.safecover || type == E_PackageType.clothing)
        {
            SetPackageItemAttributeType(type, idx, 1, -1);
            SetPackageItemAttributeNumber(type, idx, 1, -1f);
        }
        if (type == E_PackageType.glasses || type == E_PackageType.safecover || type == E_PackageType.clothing)
        {
            SetPackageItemAttributeType(type, idx, 2, -1);
            SetPackageItemAttributeNumber(type, idx, 2, -1f);
            SetPackageItemAttributeType(type, idx, 3, -1);
            SetPackageItemAttributeNumber(type, idx, 3, -1f);
            SetPackageItemAttributeType(type, idx, 4, -1);
            SetPackageItemAttributeNumber(type, idx, 4, -1f);
            SetPackageItemAttributeType(type, idx, 5, -1);
            SetPackageItemAttributeNumber(type, idx, 5, -1f);
        }
    }

    /// <summary>
    /// Takes units from matching stacks in slot order and deletes any stack that reaches 0. If
    /// fewer units exist than requested, it removes what it finds and returns without error, so
    /// callers check the total first, as ForgeGun and AddStarGun do. Example: stacks of 3 and 5
    /// with 4 to remove: the first slot is deleted and the second drops to 4.
    /// </summary>
    public void RemovePackageItem(E_PackageType type, int StaticDataId, int number)
    {
        int numbercount = number;
        for (int i = 1; i <= GetPackageUsableNumber(type); i++)
        {
            int curnumber = GetPackageItemNumber(type, i);
            if (GetPackageItemHas(type, i) && GetPackageItemStaticID(type, i) == StaticDataId)
            {
                int canDropNumber;
                if (curnumber >= numbercount)
                {
                    canDropNumber = numbercount;
                }
                else
                {
                    canDropNumber = curnumber;
                }
                if (curnumber - canDropNumber <= 0)
                {
                    DeletePackageItem(type, i);
                }
                else
                {
                    SetPackageItemNumber(type, i, curnumber - canDropNumber);
                }
                numbercount -= canDropNumber;
                if (numbercount <= 0)
                {
                    return;
                }
            }
        }
    }

    /// <summary>
    /// 根据GUID获取索引
    /// </summary>
    /// <returns>The item index.</returns>
    /// <param name="GUID">GU.</param>
    public int GetPackageIndex(E_PackageType type, string GUID)
    {
        // Linear search over occupied slots. A GUID that is not found gives -1, which
        // GetPackageItemData then turns into null because it rejects indices below 1.
        for (int i = 1; i <= GetPackageUsableNumber(type); i++)
        {
            if (GetPackageItemHas(type, i))
            {
                tempGUID = GetPackageItemGUID(type, i);
                if (tempGUID == GUID)
                {
                    return i;
                }
            }
        }
        return -1;
    }

    /// <summary>
    /// Scratch field for GetPackageIndex; it holds the last GUID compared and carries nothing
    /// between calls.
    /// </summary>
    private string tempGUID = null;


    /// <summary>
    /// 创建初始宝石
    /// </summary>
    public void CreateStore()
    {
        // Adds one stone of a fixed static id through the normal add path. The returned index is
        // ignored, so a full stone package makes this do nothing.
        AddPackageItem(E_PackageType.stone, 1101040101, 1);
    }
    /// <summary>
    /// Returns stones whose GunType is 0 or equals GunTypeId, so a GunType of 0 matches every gun.
    /// </summary>
    public List<PackageItemData> GetStoreList(int GunTypeId)
    {
        List<PackageItemData> val = new List<PackageItemData>();
        for (int i = 1; i <= GetPackageUsableNumber(E_PackageType.stone); i++)
        {
            if (GetPackageItemHas(E_PackageType.stone, i))
            {
                PackageItemData itemData = GetPackageItemData(E_PackageType.stone, i);
                if (itemData.store.GunType == 0 || itemData.store.GunType == GunTypeId)
                {
                    val.Add(itemData);
                }
            }
        }
        return val;
    }

    /// <summary>
    /// Returns one entry per occupied slot, in slot order. Empty slots are left out because
    /// GetPackageItemData returns null for them.
    /// </summary>
    public List<PackageItemData> GetPackItemList(E_PackageType type)
    {
        List<PackageItemData> val = new List<PackageItemData>();
        for (int i = 1; i <= GetPackageUsableNumber(type); i++)
        {
            PackageItemData itemData = GetPackageItemData(type, i);
            if (itemData != null)
            {
                val.Add(itemData);
            }
        }
        return val;
    }


    /// <summary>
    ///  取指定背包 指定位置的道具
    /// </summary>
    public PackageItemData GetPackageItemData(E_PackageType type, int index)
    {
        // Builds a fresh view object for an occupied slot and attaches the static record that
        // matches its package type. An empty slot or an index below 1 gives null, which callers
        // use as their not-found path.
        if (index < 1 || !GetPackageItemHas(type, index))
        {
            return null;
        }
        PackageItemData val = new PackageItemData();
        val.index = index;
        val.PackageType = type;

        switch (type)
        {
            case E_PackageType.stone:
                val.store = StaticDataHelper.me.GetStoreData(val.TypeId);
                break;
            case E_PackageType.glasses:
                val.equipment = StaticDataHelper.me.GetEquipmentData(val.TypeId);
                break;
            case E_PackageType.safecover:
                val.equipment = StaticDataHelper.me.GetEquipmentData(val.TypeId);
                break;
            case E_PackageType.clothing:
                val.equipment = StaticDataHelper.me.GetEquipmentData(val.TypeId);
                break;
            case E_PackageType.part:
                val.part = StaticDataHelper.me.GetPartData(val.TypeId);
                break;
        }
        return val;
    }
    /// <summary>
    /// Raised at the end of every SortPackage call.
    /// </summary>
    public event System.Action OnStoreSorted;



    /// <summary>
    /// 分解一定位置的宝石,原本不合成
    /// </summary>
    public void DecomposeStore(int index)
    {
        // Turns a stone into rough stone: its DecomposeNumber is added to RoughStore and its slot
        // is freed. A gun slot still holding the stone's GUID is left as it is;
        // GetGunEquipStoneInfo then resolves that slot to null.
        if (GetPackageItemHas(E_PackageType.stone, index))
        {
            EasyExcelGenerated.Stone data = StaticDataHelper.me.GetStoreData(GetPackageItemStaticID(E_PackageType.stone, index));
            Datapool.me.RoughStore += data.DecomposeNumber;
            DeletePackageItem(E_PackageType.stone, index);
        }
        else
        {
            Debug.Log("无宝石");
        }
    }

    /// <summary>
    /// Raises a stone's star by one at a cost of AddStarNumber rough stones. The old stone is
    /// replaced by a new one, and its gun slot link is moved to the new GUID.
    /// </summary>
    public void ComposeStore(int index)
    {
        if (GetPackageItemHas(E_PackageType.stone, index))
        {
            tempStoreData = StaticDataHelper.me.GetStoreData(GetPackageItemStaticID(E_PackageType.stone, index));
            int oldId = tempStoreData.ID;
            PackageItemData data = GetPackageItemData(E_PackageType.stone, index);
            int oldStuffType = 0;
            // Finds which of the three slots of the stone's gun type hold this stone, before
            // deletion loses its GUID; a later match overrides an earlier one. GunType - 1 indexes
            // GunSolt, so this path needs a GunType of 1 or more.
            if (data.GUID == Pref3.GetString(StringCache1.GunSolt[tempStoreData.GunType - 1][0]))
            {
                oldStuffType = 1;
            }
            if (data.GUID == Pref3.GetString(StringCache1.GunSolt[tempStoreData.GunType - 1][1]))
            {
                oldStuffType = 2;
            }
            if (data.GUID == Pref3.GetString(StringCache1.GunSolt[tempStoreData.GunType - 1][2]))
            {
                oldStuffType = 3;
            }


            if (Datapool.me.RoughStore >= tempStoreData.AddStarNumber)
            {
                if (tempStoreData.Star < Contant.MaxStoreStarNumber)
                {
                    Datapool.me.RoughStore -= tempStoreData.AddStarNumber;
                    // Deleting before adding guarantees a free slot, so the AddPackageItem call
                    // that follows cannot fail for lack of room.
                    DeletePackageItem(E_PackageType.stone, index);
                    // Adds 1 to the hundreds field, which holds the star in the id layout built by
                    // GetDropInfo, and keeps the last two digits. Example: 203050407 → 2030504 + 1
                    // = 2030505 → 203050500 + 07 = 203050507, so star 4 becomes star 5.
                    int newId = (oldId / 100 + 1) * 100 + oldId % 100;
                    int newIndex = AddPackageItem(E_PackageType.stone, newId, 1);
                    // The new stone's data is read again, so the slot key below uses its GunType.
                    tempStoreData = StaticDataHelper.me.GetStoreData(GetPackageItemStaticID(E_PackageType.stone, newIndex));
                    // The new stone carries a new GUID, so the gun slot found earlier is pointed
                    // at it and the equip flag is carried over.
                    string newGUID = GetPackageItemData(E_PackageType.stone, newIndex).GUID;
                    if (oldStuffType == 0)
                    {
                        SetPackageItemEquip(E_PackageType.stone, newIndex, false);
                    }
                    else
                    {
                        SetPackageItemEquip(E_PackageType.stone, newIndex, true);
                    }
                    switch (oldStuffType)
                    {
                        case 1:
                            Pref3.SetString(StringCache1.GunSolt[tempStoreData.GunType - 1][0], newGUID);
                            break;
                        case 2:
                            Pref3.SetString(StringCache1.GunSolt[tempStoreData.GunType - 1][1], newGUID);
                            break;
                        case 3:
                            Pref3.SetString(StringCache1.GunSolt[tempStoreData.GunType - 1][2], newGUID);
                            break;
                    }
                }
                else
                {
                    Debug.Log("宝石等级达到最大");
                }
            }
            else
            {
                Debug.Log("原石数量不足");
            }
        }
        else
        {
            Debug.Log("没有宝石");
        }
    }
    /// <summary>
    /// Cached level data for the selected gun. UpdateSelectGunData refreshes it whenever the
    /// selection, or any gun's level or star, changes through this class.
    /// </summary>
    public GunLevelInfo selectGunLevelData;
    public void UpdateSelectGunData()
    {
        Datapool.me.selectGunLevelData = StaticDataHelper.me.GetGunLevelData(Datapool.me.SelectGunId, GetGunLevel(Datapool.me.SelectGunId), GetGunStar(Datapool.me.SelectGunId));
    }
    /// <summary>
    /// Stored in PlayerDataInfo; setting it also refreshes selectGunLevelData.
    /// </summary>
    public int SelectGunId
    {
        get
        {
            return PlayerDataInfo.me.SelectGunId;
        }
        set
        {
            PlayerDataInfo.me.SelectGunId = value;
            UpdateSelectGunData();
        }
    }





    /// <summary>
    /// 枪升级
    /// </summary>
    public bool UpdateGun(int gunTypeId)
    {
        // Raises a gun's level by one. The level data for the current level and star gives the
        // cost of the next step. Every requirement is checked before anything is spent, so a false
        // return leaves parts and coins unchanged.
        GunLevelInfo dp = StaticDataHelper.me.GetGunLevelData(gunTypeId, GetGunLevel(gunTypeId), GetGunStar(gunTypeId));
        if (GetGunLevel(gunTypeId) >= Contant.maxGunLevel)
        {
            return false;
        }
        if (UpdatePart1 < dp.UpdatePartNumber1)
        {
            return false;
        }
        if (UpdatePart2 < dp.UpdatePartNumber2)
        {
            return false;
        }
        if (UpdatePart3 < dp.UpdatePartNumber3)
        {
            return false;
        }

        if (Coin < dp.UpdateGold)
        {
            return false;
        }
        UpdatePart1 -= dp.UpdatePartNumber1;
        UpdatePart2 -= dp.UpdatePartNumber2;
        UpdatePart3 -= dp.UpdatePartNumber3;
        Coin -= dp.UpdateGold;
        // SetGunLevel also updates the leaderboard, the cached selected-gun data and the
        // achievement UI.
        SetGunLevel(gunTypeId, GetGunLevel(gunTypeId) + 1);
        return true;
    }
    /// <summary>
    /// 枪设计图添加的星级
    /// </summary>
    public bool AddStarGun(int gunTypeId)
    {
        // Raises a gun's star using part items from the part package plus Coin. A requirement
        // whose count is 0 is skipped by the checks, and its RemovePackageItem call removes
        // nothing.
        if (GetGunStar(gunTypeId) >= Contant.MaxGunStarNumber)
        {
            return false;
        }
        GunLevelInfo dp = StaticDataHelper.me.GetGunLevelData(gunTypeId, GetGunLevel(gunTypeId), GetGunStar(gunTypeId));

        if (dp.AddStarPart1Number > 0 && GetPackageItemNumberByStaticDataId(E_PackageType.part, dp.AddStarPart1) < dp.AddStarPart1Number)
        {
            return false;
        }
        if (dp.AddStarPart2Number > 0 && GetPackageItemNumberByStaticDataId(E_PackageType.part, dp.AddStarPart2) < dp.AddStarPart2Number)
        {
            return false;
        }
        if (dp.AddStarPart3Number > 0 && GetPackageItemNumberByStaticDataId(E_PackageType.part, dp.AddStarPart3) < dp.AddStarPart3Number)
        {
            return false;
        }
        if (Coin < dp.AddStarGold)
        {
            return false;
        }
        RemovePackageItem(E_PackageType.part, dp.AddStarPart1, dp.AddStarPart1Number);
        RemovePackageItem(E_PackageType.part, dp.AddStarPart2, dp.AddStarPart2Number);
        RemovePackageItem(E_PackageType.part, dp.AddStarPart3, dp.AddStarPart3Number);
        Coin -= dp.AddStarGold;
        SetGunStar(gunTypeId, GetGunStar(gunTypeId) + 1);
        return true;
    }



    /// <summary>
    /// Returns a new GunDataInfo on every call; nothing is cached.
    /// </summary>
    public GunDataInfo GetGunData(int gunid)
    {
        return new GunDataInfo(gunid);
    }

    /// <summary>
    /// Slot indices 1–3 map to the gun's three GunSolt keys; any other index yields an empty
    /// string.
    /// </summary>
    public string GetGunEquipStoneGUID(int gunTypeId, int soltIndex)
    {
        if (soltIndex == 1)
        {
            return Pref3.GetString(StringCache1.GunSolt[gunTypeId - 1][0]);
        }
        if (soltIndex == 2)
        {
            return Pref3.GetString(StringCache1.GunSolt[gunTypeId - 1][1]);
        }
        if (soltIndex == 3)
        {
            return Pref3.GetString(StringCache1.GunSolt[gunTypeId - 1][2]);
        }
        return "";
    }
    /// <summary>
    /// Resolves a gun slot to its stone item in three steps: slot GUID, then package index, then
    /// item data. The result is null when the slot is empty or when its GUID no longer matches a
    /// stone in the package.
    /// </summary>
    public PackageItemData GetGunEquipStoneInfo(int gunTypeId, int soltIndex)
    {
        string guid = "";
        if (soltIndex == 1)
        {
            guid = Pref3.GetString(StringCache1.GunSolt[gunTypeId - 1][0]);
        }
        if (soltIndex == 2)
        {
            guid = Pref3.GetString(StringCache1.GunSolt[gunTypeId - 1][1]);
        }
        if (soltIndex == 3)
        {
            guid = Pref3.GetString(StringCache1.GunSolt[gunTypeId - 1][2]);
        }
        if (string.IsNullOrEmpty(guid))
            return null;
        int idx = GetPackageIndex(E_PackageType.stone, guid);

        return GetPackageItemData(E_PackageType.stone, idx);
    }


    /// <summary>
    /// Resolves a stone by GUID alone, for GetStoneAttribute; an empty or unknown GUID gives null.
    /// </summary>
    public PackageItemData GetStoneInfo(string guid)
    {
        if (string.IsNullOrEmpty(guid))
            return null;
        int idx = GetPackageIndex(E_PackageType.stone, guid);
        return GetPackageItemData(E_PackageType.stone, idx);
    }

    /// <summary>
    /// Reads the equipped GUID for one of the three equipment types from PlayerDataInfo and
    /// resolves it the same way. Any other package type gives null.
    /// </summary>
    public PackageItemData GetEquipedEqumentInfo(E_PackageType type)
    {
        string guid = "";
        if (type == E_PackageType.glasses)
        {
            guid = PlayerDataInfo.me.EquipGlassingGUID;
        }
        if (type == E_PackageType.safecover)
        {
            guid = PlayerDataInfo.me.EquipSafeCoverGUID;
        }
        if (type == E_PackageType.clothing)
        {
            guid = PlayerDataInfo.me.EquipClosingGUID;
        }
        if (string.IsNullOrEmpty(guid))
            return null;
        int idx = GetPackageIndex(type, guid);
        return GetPackageItemData(type, idx);
    }


    public PackageItemData GetEqumentInfo(E_PackageType type, string guid)
    {
        if (string.IsNullOrEmpty(guid))
            return null;
        int idx = GetPackageIndex(type, guid);
        return GetPackageItemData(type, idx);
    }


    /// <summary>
    /// Writes the slot GUID for indices 1–3 and ignores any other index.
    /// </summary>
    public void SetGunEquipStoreGUID(int gunTypeId, int soltIndex, string guid)
    {
        if (soltIndex == 1)
        {
            Pref3.SetString(StringCache1.GunSolt[gunTypeId - 1][0], guid);
        }
        if (soltIndex == 2)
        {
            Pref3.SetString(StringCache1.GunSolt[gunTypeId - 1][1], guid);
        }
        if (soltIndex == 3)
        {
            Pref3.SetString(StringCache1.GunSolt[gunTypeId - 1][2], guid);
        }

    }
    /// <summary>
    /// Unlike GetGunEquipStoneGUID, this indexes GunSolt with soltIndex - 1 directly, so soltIndex
    /// must be between 1 and 3.
    /// </summary>
    public string GetGunEquipStoreGUID(int gunTypeId, int soltIndex)
    {
        return Pref3.GetString(StringCache1.GunSolt[gunTypeId - 1][soltIndex - 1]);
    }



    /// <summary>
    /// 造枪
    /// </summary>
    public bool ForgeGun(int gunid)
    {

        // Builds a gun from four part requirements plus Coin. Every count is checked before any
        // part or coin is taken. On success the parts are removed, the gun is marked as owned and
        // the coins are deducted.
        EasyExcelGenerated.gun dp = StaticDataHelper.me.GetGunInfo(gunid);
        if (GetPackageItemNumberByStaticDataId(E_PackageType.part, dp.Part1) < dp.Part1Number)
        {
            return false;
        }
        if (GetPackageItemNumberByStaticDataId(E_PackageType.part, dp.Part2) < dp.Part2Number)
        {
            return false;
        }
        if (GetPackageItemNumberByStaticDataId(E_PackageType.part, dp.Part3) < dp.Part3Number)
        {
            return false;
        }
        if (GetPackageItemNumberByStaticDataId(E_PackageType.part, dp.Part4) < dp.Part4Number)
        {
            return false;
        }
        if (Coin < dp.Coin)
        {
            return false;
        }
        RemovePackageItem(E_PackageType.part, dp.Part1, dp.Part1Number);
        RemovePackageItem(E_PackageType.part, dp.Part2, dp.Part2Number);
        RemovePackageItem(E_PackageType.part, dp.Part3, dp.Part3Number);
        RemovePackageItem(E_PackageType.part, dp.Part4, dp.Part4Number);
        SetGunHave(gunid);
        Coin -= dp.Coin;
        return true;
    }






    /// <summary>
    /// 分数
    /// </summary>
    public int Score
    {
        get
        {
            return Pref3.GetInt("score", 0);
        }
        set
        {
            Pref3.SetInt("score", value);
        }
    }
    /// <summary>
    /// 最高分
    /// </summary>
    public int TopScore
    {
        set
        {
            // Stores only a higher value. A lower or equal score leaves both the saved best and
            // the leaderboard untouched.
            if (value > TopScore)
            {
                PlayerDataInfo.me.TopScore = value;
                GameCenterManager.me.SetCountLeaderboard(0, value);
            }
        }
        get
        {
            return PlayerDataInfo.me.TopScore;
        }
    }

    public string LevelInfo
    {
        set
        {
            Pref3.SetString("LevelInfoID", value);
        }
        get
        {
            return Pref3.GetString("LevelInfoID", "");
        }
    }

    /// <summary>
    /// 当前持有的1级配件  初级 
    /// </summary>
    public int UpdatePart1
    {
        set
        {
            // Held in PlayerDataInfo. pick adds to these counts and UpdateGun spends them.
            PlayerDataInfo.me.Updatepart1 = value;
        }
        get
        {
            return PlayerDataInfo.me.Updatepart1;
        }
    }

    /// <summary>
    /// 当前持有的2级配件 中级
    /// </summary>
    public int UpdatePart2
    {
        set
        {
            PlayerDataInfo.me.Updatepart2 = value;
        }
        get
        {
            return PlayerDataInfo.me.Updatepart2;
        }
    }

    /// <summary>
    /// 当前持有的3级配件 高级
    /// </summary>
    public int UpdatePart3
    {
        set
        {
            PlayerDataInfo.me.Updatepart3 = value;
        }
        get
        {
            return PlayerDataInfo.me.Updatepart3;
        }
    }

    /// <summary>
    /// Ad已领箱子数目
    /// </summary>
    public int AdGetBoxCount
    {
        set
        {
            Pref3.SetInt("adgetboxcount", value);
        }
        get
        {
            return Pref3.GetInt("adgetboxcount", 0);
        }
    }

    /// <summary>
    /// 每日促销2购买的部件1次数
    /// </summary>
    public int Part1BuyCount
    {
        set
        {
            Pref3.SetInt("Part1BuyCount", value);
        }
        get
        {
            // The default is 1, and ClearDailySellState writes 1 back each day, so these counts
            // start from 1 rather than 0.
            return Pref3.GetInt("Part1BuyCount", 1);
        }
    }

    /// <summary>
    /// 每日促销2购买的部件2次数
    /// </summary>
    public int Part2BuyCount
    {
        set
        {
            Pref3.SetInt("Part2BuyCount", value);
        }
        get
        {
            return Pref3.GetInt("Part2BuyCount", 1);
        }
    }

    /// <summary>
    /// 每日促销2购买的部件3次数
    /// </summary>
    public int Part3BuyCount
    {
        set
        {
            Pref3.SetInt("Part3BuyCount", value);
        }
        get
        {
            return Pref3.GetInt("Part3BuyCount", 1);
        }
    }


    /// <summary>
    /// These statistic counters share one pattern: store the value, push it to a leaderboard by
    /// category number, refresh the achievement UI, then flush. Every assignment therefore costs a
    /// flush, including assignments made inside a loop.
    /// </summary>
    public int DeathCount
    {
        set
        {
            Pref3.SetInt("DeathCount", value);
            GameCenterManager.me.SetCountLeaderboard(7, value);
            Startup.me.UI_Achievement.Refresh();
            Pref3.Flush();
        }
        get
        {
            return Pref3.GetInt("DeathCount", 0);
        }
    }


    public int KillEnemyCount
    {
        set
        {
            Pref3.SetInt("KillEnemyCount", value);
            GameCenterManager.me.SetCountLeaderboard(2, value);
            Startup.me.UI_Achievement.Refresh();
            Pref3.Flush();
        }
        get
        {
            return Pref3.GetInt("KillEnemyCount", 0);
        }
    }
    /// <summary>
    /// Lifetime statistic of coins earned, kept apart from the wallet Coin; SellEquip raises it.
    /// </summary>
    public int GetCoin
    {
        set
        {
            Pref3.SetInt("GetCoin", value);
            GameCenterManager.me.SetCountLeaderboard(3, value);
            Startup.me.UI_Achievement.Refresh();
            Pref3.Flush();
        }
        get
        {
            return Pref3.GetInt("GetCoin", 0);
        }
    }

    public int AlreadyGetBuChang
    {
        set
        {
            Pref3.SetInt("AlreadyGetBuChang", value);
            Pref3.Flush();
        }
        get
        {
            return Pref3.GetInt("AlreadyGetBuChang", 0);
        }
    }
    public int KillBossCount
    {
        set
        {
            Pref3.SetInt("KillBossCount", value);
            GameCenterManager.me.SetCountLeaderboard(4, value);
            Startup.me.UI_Achievement.Refresh();
            Pref3.Flush();
        }
        get
        {
            return Pref3.GetInt("KillBossCount", 0);
        }
    }
    public int OpenBoxCount
    {
        set
        {
            Pref3.SetInt("OpenBoxCount", value);
            GameCenterManager.me.SetCountLeaderboard(9, value);
            Startup.me.UI_Achievement.Refresh();
            Pref3.Flush();
        }
        get
        {
            return Pref3.GetInt("OpenBoxCount", 0);
        }
    }
    public int DecomposeStoneCount
    {
        set
        {
            Pref3.SetInt("DecomposeStoneCount", value);
            GameCenterManager.me.SetCountLeaderboard(6, value);
            Startup.me.UI_Achievement.Refresh();
            Pref3.Flush();
        }
        get
        {
            return Pref3.GetInt("DecomposeStoneCount", 0);
        }
    }
    public int PassRoomNum
    {
        set
        {
            Pref3.SetInt("PassRoomNum", value);
            GameCenterManager.me.SetCountLeaderboard(1, value);
            Startup.me.UI_Achievement.Refresh();
            Pref3.Flush();
        }
        get
        {
            return Pref3.GetInt("PassRoomNum", 0);
        }
    }
    public int CollectEquiment
    {
        set
        {
            Pref3.SetInt("CollectEquiment", value);
            GameCenterManager.me.SetCountLeaderboard(5, value);
            Startup.me.UI_Achievement.Refresh();
            Pref3.Flush();
        }
        get
        {
            return Pref3.GetInt("CollectEquiment", 0);
        }
    }
    /// <summary>
    /// 角色持有金币1
    /// </summary>
    public int Coin
    {
        set
        {
            // Wallet coins live in PlayerDataInfo, and every assignment flushes Pref3. The payout
            // in Update therefore flushes on each frame that adds coins.
            PlayerDataInfo.me.Coin1 = value;
            Pref3.Flush();
        }
        get
        {
            return PlayerDataInfo.me.Coin1;
        }
    }

    /// <summary>
    /// 角色持有原石
    /// </summary>
    public int RoughStore
    {
        set
        {
            PlayerDataInfo.me.RoughStore = value;
            Pref3.Flush();
        }
        get
        {
            return PlayerDataInfo.me.RoughStore;
        }
    }

    /// <summary>
    /// 角色持有金币2
    /// </summary>
    public int Coin2
    {
        set
        {
            PlayerDataInfo.me.Coin2 = value;
            Pref3.Flush();
        }
        get
        {
            return PlayerDataInfo.me.Coin2;
        }
    }

    /// <summary>
    /// 当前玩家复活所需金钱数量
    /// </summary>
    public int ReliveGold
    {
        // The cost grows with the lives already used. Example: base 50, MaxLive 3 and live 1 give
        // 50 × 2 = 100; when live equals MaxLive, the cost is 0.
        get { return me.baseReliveGold * (me.MaxLive - me.live); }
    }

    /// <summary>
    /// 是否强制展示广告(0为否，1为是)
    /// </summary>
    public int IsNeedShowAd
    {
        set
        {
            Pref3.SetInt("ShowAd", value);
            Pref3.Flush();
        }
        get
        {
            return Pref3.GetInt("ShowAd", 0);
        }
    }
    /// <summary>
    /// 是否去除广告(0为否，1为是)
    /// </summary>
    public int RemoveAd
    {
        set
        {
            Pref3.SetInt("RemoveAd", value);
            Pref3.Flush();
        }
        get
        {
            return Pref3.GetInt("RemoveAd", 0);
        }
    }

    /// <summary>
    /// In-memory only, backed by awardCoinCount.
    /// </summary>
    public int AwardCoinCount
    {
        set
        {
            awardCoinCount = value;
        }
        get
        {
            return awardCoinCount;
        }
    }
    /// <summary>
    /// 第几次进入
    /// </summary>
    public int IsFirstEnterGame
    {
        set { Pref3.SetInt("IsFirstEnterGame", value); }
        get { return Pref3.GetInt("IsFirstEnterGame", 0); }
    }
    /// <summary>
    /// 是否领取过礼包
    /// </summary>
    public int AlreadyReceiveGift
    {
        set { PlayerDataInfo.me.Receivegift = value; }
        get { return PlayerDataInfo.me.Receivegift; }
    }

    /// <summary>
    /// 是否重新开始游戏
    /// </summary>
    public int ReStartGame
    {
        set { Pref3.SetInt("restartgame", value); }
        get { return Pref3.GetInt("restartgame", 0); }
    }

    /// <summary>
    /// 音效音量		
    /// </summary>
    public int Volume
    {
        set
        {
            Pref3.SetInt("volume", value);
        }
        get
        {
            return Pref3.GetInt("volume", 1);
        }
    }

    public bool isPlayFootsteps = true;

    public event System.Action OnVolumeChange;

    /// <summary>
    /// Everyplay开关		
    /// </summary>
    public int IsEveryPlay
    {
        set
        {
            Pref3.SetInt("iseveryplay", value);
        }
        get
        {
            return Pref3.GetInt("iseveryplay", 0);
        }
    }

    public int DoEveryplayRecord
    {
        set
        {
            Pref3.SetInt("doeveryplayrecord", value);
        }
        get
        {
            return Pref3.GetInt("doeveryplayrecord", 0);
        }
    }

    public int DoReplaykit
    {
        set
        {
            Pref3.SetInt("doreplaykit", value);
        }
        get
        {
            return Pref3.GetInt("doreplaykit", 0);
        }
    }


    /// <summary>
    /// 声音开关		
    /// </summary>
    public int SoundSwitch
    {
        set
        {
            Pref3.SetInt("soundswitch", value);
        }
        get
        {
            return Pref3.GetInt("soundswitch", 1);
        }
    }

    /// <summary>
    /// 触屏声音开关		
    /// </summary>
    public int TapTicSwitch
    {
        set
        {
            Pref3.SetInt("TapTicSwitch", value);
        }
        get
        {
            return Pref3.GetInt("TapTicSwitch", 1);
        }
    }

    /// <summary>
    /// 反转方向按键开关		
    /// </summary>
    public int Reversal
    {
        set
        {
            Pref3.SetInt("reversal", value);
        }
        get
        {
            return Pref3.GetInt("reversal", 0);
        }
    }


    /// <summary>
    /// 当点击退出游戏时,所记录的上次时间,为了每日重置,
    /// </summary>
    public long LastSavedTime
    {
        // Stored as a long under its own key; the value is 0 when no time has been saved.
        get { return Pref3.GetLong("LastSavedTimeUTC", 0); }
        set { Pref3.SetLong("LastSavedTimeUTC", value); }
    }

    public int DailySell1State
    {
        set
        {
            Pref3.SetInt("DailySell1State", value);
        }
        get
        {
            return Pref3.GetInt("DailySell1State", 0);
        }
    }
    public int DailySell2State
    {
        set
        {
            Pref3.SetInt("DailySell2State", value);
        }
        get
        {
            return Pref3.GetInt("DailySell2State", 0);
        }
    }
    public int DailySell3State
    {
        set
        {
            Pref3.SetInt("DailySell3State", value);
        }
        get
        {
            return Pref3.GetInt("DailySell3State", 0);
        }
    }

    public int DailySell1ID
    {
        set
        {
            Pref3.SetInt("DailySell1ID", value);
        }
        get
        {
            return Pref3.GetInt("DailySell1ID", 0);
        }
    }
    public int DailySell2ID
    {
        set
        {
            Pref3.SetInt("DailySell2ID", value);
        }
        get
        {
            return Pref3.GetInt("DailySell2ID", 0);
        }
    }
    public int DailySell3ID
    {
        set
        {
            Pref3.SetInt("DailySell3ID", value);
        }
        get
        {
            return Pref3.GetInt("DailySell3ID", 0);
        }
    }
    /// <summary>
    /// The defaults of 20 and 1000 match the values ClearDailySellState writes back each day.
    /// </summary>
    public int DimondConvertCoinNeedDimond
    {
        set
        {
            Pref3.SetInt("NeedDimond", value);
        }
        get
        {
            return Pref3.GetInt("NeedDimond", 20);
        }
    }
    public int DimondConvertCoinGiveCoin
    {
        set
        {
            Pref3.SetInt("GiveCoin", value);
        }
        get
        {
            return Pref3.GetInt("GiveCoin", 1000);
        }
    }
    /// <summary>
    /// 当日宝石已经转换次数
    /// </summary>
    public int AlreadtConverNum
    {
        set
        {
            Pref3.SetInt("AlreadtConverNum", value);
        }
        get
        {
            return Pref3.GetInt("AlreadtConverNum", 0);
        }
    }

    public int DailySignIn
    {
        set
        {
            Pref3.SetInt("SignIn", value);
        }
        get
        {
            return Pref3.GetInt("SignIn", 0);
        }
    }
    /// <summary>
    /// 低于5的章节，进游戏标记1
    /// </summary>
    public int PassLevel5Num
    {
        set
        {
            Pref3.SetInt("PassLevel5Num", value);
        }
        get
        {
            return Pref3.GetInt("PassLevel5Num", 0);
        }
    }

    public bool AlreadySign
    {
        set
        {
            Pref3.SetBool("AlreadySign", value);
        }
        get
        {
            return Pref3.GetBool("AlreadySign", false);
        }
    }

    /// <summary>
    /// Daily reset of shop and sign-in state. The part buy counts return to 1 before
    /// UI_Shop.InitDailySellPartPrice runs, so the price setup runs after the reset. OpenBoxCount's
    /// setter also pushes to a leaderboard and flushes.
    /// </summary>
    public void ClearDailySellState()
    {
        ClearDailySellPartState();
        Part1BuyCount = 1;
        Part2BuyCount = 1;
        Part3BuyCount = 1;
        Startup.me.UI_Shop.InitDailySellPartPrice();
        ClearDailyStoneState();
        AdGetBoxCount = 0;
        OpenBoxCount = 0;
        // 宝石转换配置，重置
        Datapool.me.DimondConvertCoinGiveCoin = 1000;
        Datapool.me.DimondConvertCoinNeedDimond = 20;
        // 宝石转换配置已用3次，重置
        Datapool.me.AlreadtConverNum = 0;

        // The sign-in day advances once per reset and stops at 13: 12 becomes 13, and 13 stays 13.
        // AlreadySign is cleared so the new day can be signed.
        if (DailySignIn < 13)
        {
            DailySignIn++;
        }
        AlreadySign = false;
    }
    public void ClearDailySellPartState()
    {
        DailySell1State = 0;
        DailySell2State = 0;
        DailySell3State = 0;
    }

    /// <summary>
    /// Clears daily stone entries 0 through 5 in PlayerDataInfo.
    /// </summary>
    public void ClearDailyStoneState()
    {
        for (int i = 0; i < 6; i++)
        {
            PlayerDataInfo.me.SetDailyStoneState(i, 0);
        }
    }

    /// <summary>
    /// Each of these getters increments its counter before returning it, so ids start at 1 and
    /// every read hands out a new one. Even a read made for logging uses up a value. Reset does not
    /// set the counters back.
    /// </summary>
    public int FireIndex
    {
        get
        {
            fireIndex++;
            return fireIndex;
        }
    }

    public int BulletIndex
    {
        get
        {
            bulletIndex++;
            return bulletIndex;
        }
    }

    public int EnemyIndex
    {
        get
        {
            enemyIndex++;
            return enemyIndex;
        }
    }



    int fireIndex;
    int bulletIndex;
    int enemyIndex;

    /// <summary>
    /// Reset zeroes both BossMaxHp and BossHp.
    /// </summary>
    public float BossMaxHp;
    /// <summary>
    /// 当前子弹数量
    /// </summary>
    public int CurrentBulletNumber;

    public float BossHp;

    /// <summary>
    /// 当前生命数
    /// </summary>
	public int live;

    /// <summary>
    /// Per-run counters. pick raises TempGetEquiment and TempGetCoin, and Reset zeroes all five.
    /// </summary>
    public int TempPassRoom;
    public int TempKillEnemy;
    public int TempGetCoin;
    public int TempKillBoss;
    public int TempGetEquiment;

    /// <summary>
    /// Attributes for the selected gun with its three stone slots and the currently equipped
    /// equipment.
    /// </summary>
    public PlayerAttrData GetPlayerAttribute()
    {
        return GetPlayerAttribute(SelectGunId, GetGunEquipStoneGUID(SelectGunId, 1), GetGunEquipStoneGUID(SelectGunId, 2), GetGunEquipStoneGUID(SelectGunId, 3), PlayerDataInfo.me.EquipGlassingGUID, PlayerDataInfo.me.EquipSafeCoverGUID, PlayerDataInfo.me.EquipClosingGUID);
    }
    /// <summary>
    /// Same calculation for any gun: it uses that gun's own stone slots together with the equipment
    /// GUIDs passed in, so callers can test equipment other than what is worn.
    /// </summary>
    public PlayerAttrData GetPlayerAttribute(int gunid, string glassGUID, string savecoverGUID, string clothingGUID)
    {
        return GetPlayerAttribute(gunid,
                           GetGunEquipStoreGUID(gunid, 1),
                           GetGunEquipStoreGUID(gunid, 2),
                           GetGunEquipStoreGUID(gunid, 3),
                           glassGUID,
                           savecoverGUID,
                           clothingGUID);
    }
    /// <summary>
    /// 玩家所受属性
    /// </summary>
    public PlayerAttrData GetPlayerAttribute(int gunid, string StoneGUID1, string StoneGUID2, string StoneGUID3, string glassGUID, string savecoverGUID, string clothingGUID)
    {
        // Stone and equipment bonuses are first summed into two separate sets and then combined
        // with the gun level data and the selected role's data. Role data always comes from
        // SelectActorId, whatever gunid is.
        PlayerAttrData dataTotal = new PlayerAttrData();
        PlayerAttrData stoneData = new PlayerAttrData();
        PlayerAttrData equipData = new PlayerAttrData();
        GunLevelInfo gutleveldata = StaticDataHelper.me.GetGunLevelData(gunid, GetGunLevel(gunid), GetGunStar(gunid));
        EasyExcelGenerated.roleinfo dp = StaticDataHelper.me.GetRoleinfo(PlayerDataInfo.me.SelectActorId);
        GetStoneAttribute(ref stoneData, StoneGUID1, StoneGUID2, StoneGUID3);
        GetEquipmentAttribute(ref equipData, glassGUID, savecoverGUID, clothingGUID);
        // Attack scales the gun's base by one plus all additive rates. Example: base 100 with
        // stone 0.2, equipment 0.1 and role 0.05 gives 100 × 1.35 = 135.
        dataTotal.Attack = gutleveldata.Desc1Number * (1 + stoneData.AttackRate + equipData.AttackRate + dp.Attack);
        dataTotal.DoubleHitRate = gutleveldata.DobbleAttackRate + stoneData.DoubleHitRate + equipData.DoubleHitRate + dp.Critical;
        dataTotal.DoubleHitNumber = gutleveldata.DobbleAttackNumber + stoneData.DoubleHitNumber + equipData.DoubleHitNumber + dp.CriticalDamage;
        dataTotal.BulletNumber = gutleveldata.Desc3Number;
        // Each reload bonus divides the time in turn. Example: base 2.0, gun rate 0, stone 0.25,
        // equipment plus role 0.6: 2.0 / 1 / 1.25 / 1.6 = 1.0.
        dataTotal.ReloadTime = gutleveldata.BaseLoadTime / (1 + gutleveldata.LoadTimeGunRate) / (1 + stoneData.ReloadRate) / (1 + equipData.ReloadRate + dp.Reload);

        // Base HP is added after scaling, so only the equipment HP is multiplied by the rates.
        dataTotal.Hp = dp.BaseHp + equipData.Hp * (1 + stoneData.HpRate + dp.HpPercent);
        dataTotal.Defense = equipData.Defense * (1 + stoneData.DefenseRate + dp.Defense);
        // Reduction is Defense divided by Defense plus a term that grows with passed levels and
        // defense stones, so with non-negative inputs it stays below 1. Example: Defense 60,
        // PassLevelNumber 4 and one defense stone give 60 / (100 + 2 + 60) ≈ 0.37.
        dataTotal.DamageReduction = dataTotal.Defense / ((PlayerDataInfo.me.PassLevelNumber + 1) * 20 + (stoneData.DefenseStoneNumber + 1) + dataTotal.Defense);
        // The role's BaseSaveCover is added after scaling, like base HP.
        dataTotal.Shield = equipData.Shield * (1 + stoneData.ShieldRate + dp.SaveCoverPercent) + dp.BaseSaveCover;
        dataTotal.ShieldRecoverTime = equipData.ShieldRecoverTime * (1 + stoneData.ShieldRecoverTimeRate + dp.RecoveryPercent);
        return dataTotal;
    }

    /// <summary>
    /// Scratch fields shared by the attribute helpers. They are overwritten on every lookup and
    /// keep nothing between calls.
    /// </summary>
    PackageItemData tempInfo;
    E_AttributeType tempAttrType;
    /// <summary>
    /// Adds attribute 1 of each equipped stone to AttrData. Stones whose first attribute is Defense
    /// are also counted, which enlarges the DamageReduction denominator in GetPlayerAttribute.
    /// Empty GUIDs and GUIDs no longer in the package are skipped.
    /// </summary>
    public PlayerAttrData GetStoneAttribute(ref PlayerAttrData AttrData, string StoneGUID1, string StoneGUID2, string StoneGUID3)
    {
        if (!string.IsNullOrEmpty(StoneGUID1))
        {
            tempInfo = GetStoneInfo(StoneGUID1);
            if (tempInfo != null)
            {
                if (tempInfo.AttrType1 == (int)E_AttributeType.Defense)
                {
                    AttrData.DefenseStoneNumber += 1;
                }
                SetDataByAttr(ref AttrData, ref tempInfo, 1);
            }
        }

        if (!string.IsNullOrEmpty(StoneGUID2))
        {
            tempInfo = GetStoneInfo(StoneGUID2);
            if (tempInfo != null)
            {
                if (tempInfo.AttrType1 == (int)E_AttributeType.Defense)
                {
                    AttrData.DefenseStoneNumber += 1;
                }
                SetDataByAttr(ref AttrData, ref tempInfo, 1);
            }
        }

        if (!string.IsNullOrEmpty(StoneGUID3))
        {
            tempInfo = GetStoneInfo(StoneGUID3);
            if (tempInfo != null)
            {
                if (tempInfo.AttrType1 == (int)E_AttributeType.Defense)
                {
                    AttrData.DefenseStoneNumber += 1;
                }
                SetDataByAttr(ref AttrData, ref tempInfo, 1);
            }
        }
        return AttrData;
    }

    /// <summary>
    /// Adds the attributes of each of the three equipment pieces: attributes 1 up to BaseCount (at
    /// most 3), then 4 and 5 according to ExpandCount. An empty or unknown GUID resolves to null,
    /// and that piece adds nothing.
    /// </summary>
    public PlayerAttrData GetEquipmentAttribute(ref PlayerAttrData AttrData, string glassGUID, string savecoverGUID, string clothingGUID)
    {
        tempInfo = GetEqumentInfo(E_PackageType.glasses, glassGUID);
        if (tempInfo != null)
        {
            if (tempInfo.equipment.BaseCount > 0)
            {
                SetDataByAttr(ref AttrData, ref tempInfo, 1);
            }
            if (tempInfo.equipment.BaseCount > 1)
            {
                SetDataByAttr(ref AttrData, ref tempInfo, 2);
            }
            if (tempInfo.equipment.BaseCount > 2)
            {
                SetDataByAttr(ref AttrData, ref tempInfo, 3);
            }
            if (tempInfo.equipment.ExpandCount > 0)
            {
                SetDataByAttr(ref AttrData, ref tempInfo, 4);
            }
            if (tempInfo.equipment.ExpandCount > 1)
            {
                SetDataByAttr(ref AttrData, ref tempInfo, 5);
            }
        }

        tempInfo = GetEqumentInfo(E_PackageType.safecover, savecoverGUID);
        if (tempInfo != null)
        {
            if (tempInfo.equipment.BaseCount > 0)
            {
                SetDataByAttr(ref AttrData, ref tempInfo, 1);
            }
            if (tempInfo.equipment.BaseCount > 1)
            {
                SetDataByAttr(ref AttrData, ref tempInfo, 2);
            }
            if (tempInfo.equipment.BaseCount > 2)
            {
                SetDataByAttr(ref AttrData, ref tempInfo, 3);
            }
            if (tempInfo.equipment.ExpandCount > 0)
            {
                SetDataByAttr(ref AttrData, ref tempInfo, 4);
            }
            if (tempInfo.equipment.ExpandCount > 1)
            {
                SetDataByAttr(ref AttrData, ref tempInfo, 5);
            }
        }

        tempInfo = GetEqumentInfo(E_PackageType.clothing, clothingGUID);
        if (tempInfo != null)
        {
            if (tempInfo.equipment.BaseCount > 0)
            {
                SetDataByAttr(ref AttrData, ref tempInfo, 1);
            }
            if (tempInfo.equipment.BaseCount > 1)
            {
                SetDataByAttr(ref AttrData, ref tempInfo, 2);
            }
            if (tempInfo.equipment.BaseCount > 2)
            {
                SetDataByAttr(ref AttrData, ref tempInfo, 3);
            }
            if (tempInfo.equipment.ExpandCount > 0)
            {
                SetDataByAttr(ref AttrData, ref tempInfo, 4);
            }
            if (tempInfo.equipment.ExpandCount > 1)
            {
                SetDataByAttr(ref AttrData, ref tempInfo, 5);
            }
        }
        return AttrData;
    }

    /// <summary>
    /// Adds the item's value for one attribute index to the field named by that attribute's type.
    /// Types not listed, including the -1 written for cleared attributes, add nothing.
    /// </summary>
    private void SetDataByAttr(ref PlayerAttrData data, ref PackageItemData item, int attrIndex)
    {
        tempAttrType = (E_AttributeType)item.GetAttrType(attrIndex);
        switch (tempAttrType)
        {
            case E_AttributeType.Hp:
                data.Hp += item.GetAttr(attrIndex);
                break;
            case E_AttributeType.Defense:
                data.Defense += item.GetAttr(attrIndex);
                break;
            case E_AttributeType.Shield:
                data.Shield += item.GetAttr(attrIndex);
                break;
            case E_AttributeType.ShieldRecoverTime:
                data.ShieldRecoverTime += item.GetAttr(attrIndex);
                break;
            case E_AttributeType.AttackRate:
                data.AttackRate += item.GetAttr(attrIndex);
                break;
            case E_AttributeType.ReloadRate:
                data.ReloadRate += item.GetAttr(attrIndex);
                break;
            case E_AttributeType.HpRate:
                data.HpRate += item.GetAttr(attrIndex);
                break;
            case E_AttributeType.DefenseRate:
                data.DefenseRate += item.GetAttr(attrIndex);
                break;
            case E_AttributeType.ShieldRate:
                data.ShieldRate += item.GetAttr(attrIndex);
                break;
            case E_AttributeType.ShieldRecoverTimeRate:
                data.ShieldRecoverTimeRate += item.GetAttr(attrIndex);
                break;
            case E_AttributeType.DoubleHitRate:
                data.DoubleHitRate += item.GetAttr(attrIndex);
                break;
            case E_AttributeType.DoubleHitNumber:
                data.DoubleHitNumber += item.GetAttr(attrIndex);
                break;
        }
    }


}
