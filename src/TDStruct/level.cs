using System;
using Tuner.Data;
using UnityEngine;

namespace TDStruct
{
    /// <summary>
    /// 关卡设置
    /// </summary>
    public class level : ITDStruct
    {
        /// <summary>
        /// 关卡（内部ID=界别4位+房间3位）
        /// </summary>
        public int ID;
        /// <summary>
        /// 关卡名称->复用章节节点
        /// </summary>
        public int Name;
        /// <summary>
        /// 关卡简短描述
        /// </summary>
        public string Desc;
        /// <summary>
        /// 界别
        /// </summary>
        public int Region;
        /// <summary>
        /// 关卡章节
        /// </summary>
        public int Section;
        /// <summary>
        /// 关卡层
        /// </summary>
        public int Chaptor;
        /// <summary>
        /// 关卡索引
        /// </summary>
        public int Index;
        /// <summary>
        /// 内部包含房间数量
        /// </summary>
        public int RoomNumber;
        /// <summary>
        /// 房间的起点ID偏移量
        /// </summary>
        public int RoomIdxStart;
        /// <summary>
        /// 房间的终点ID偏移量
        /// </summary>
        public int RoomIdxEnd;
        /// <summary>
        /// 关卡的boss婴儿id
        /// </summary>
        public int BossId;
        /// <summary>
        /// 关卡的boss出现婴儿方块最小数量
        /// </summary>
        public int BossItemNumberMin;
        /// <summary>
        /// 关卡的boss出现婴儿方块最大数量
        /// </summary>
        public int BossItemNumberMax;
        /// <summary>
        /// 关卡的怪出现婴儿方块数量最小数值
        /// </summary>
        public int EnemyItemNumberMin;
        /// <summary>
        /// 关卡的怪出现婴儿方块数量最大数值
        /// </summary>
        public int EnemyItemNumberMax;
        /// <summary>
        /// 通关配置最小金币数量
        /// </summary>
        public int PassLevelCoinMin;
        /// <summary>
        /// 通关配置最大金币数量
        /// </summary>
        public int PassLevelCoinMax;
        /// <summary>
        /// 通关配置奖励1最小金币数量
        /// </summary>
        public int PassLevelCoin2Min;
        /// <summary>
        /// 通关配置奖励1最大金币数量
        /// </summary>
        public int PassLevelCoin2Max;
        /// <summary>
        /// 通关配置8星级评价奖励配置（通关达到奖励系数倍数）
        /// </summary>
        public float PassLevel8AwardRate;
        /// <summary>
        /// 通关配置7星级评价奖励配置（通关达到奖励系数倍数）
        /// </summary>
        public float PassLevel7AwardRate;
        /// <summary>
        /// 通关配置6星级评价奖励配置（通关达到奖励系数倍数）
        /// </summary>
        public float PassLevel6AwardRate;
        /// <summary>
        /// 通关配置5星级评价奖励配置（通关达到奖励系数倍数）
        /// </summary>
        public float PassLevel5AwardRate;
        /// <summary>
        /// 通关配置4星级评价奖励配置（通关达到奖励系数倍数）
        /// </summary>
        public float PassLevel4AwardRate;
        /// <summary>
        /// 通关配置3星级评价奖励配置（通关达到奖励系数倍数）
        /// </summary>
        public float PassLevel3AwardRate;
        /// <summary>
        /// 物品掉落几率（保底1个）
        /// </summary>
        public int ItemRate;
        /// <summary>
        /// 关卡宝石掉落概率
        /// </summary>
        public float StoneRate;
        /// <summary>
        /// 关卡特殊材料掉落概率
        /// </summary>
        public float SpecialPartRate;
        /// <summary>
        /// 关卡通用材料掉落概率
        /// </summary>
        public float CommonPartRate;
        /// <summary>
        /// 关卡装备掉落概率
        /// </summary>
        public float EquipmentRate;
        /// <summary>
        /// 三元素掉落概率
        /// </summary>
        public float Element3Rate;
        /// <summary>
        /// 二元素掉落概率
        /// </summary>
        public float Element2Rate;
        /// <summary>
        /// 一元素掉落概率
        /// </summary>
        public float Element1Rate;
        /// <summary>
        /// 金币掉落系数
        /// </summary>
        public float CoinRate;
        /// <summary>
        /// 掉落金币数量（最小数）
        /// </summary>
        public int CoinMin;
        /// <summary>
        /// 掉落金币数量（最大数）
        /// </summary>
        public int CoinMax;
        /// <summary>
        /// 宝石数量基础数值
        /// </summary>
        public int StoneBase;
        /// <summary>
        /// 宝石掉落系数->从多少到多少增长100%，数值*100%
        /// </summary>
        public int StoneDropType;
        /// <summary>
        /// 可出宝石最小类型
        /// </summary>
        public int StoneTypeMin;
        /// <summary>
        /// 可出宝石最大类型
        /// </summary>
        public int StoneTypeMax;
        /// <summary>
        /// 宝石类型1可出现最小等级
        /// </summary>
        public int StoneGunTypeMin;
        /// <summary>
        /// 宝石类型1可出现最大等级
        /// </summary>
        public int StoneGunTypeMax;
        /// <summary>
        /// 宝石类型2可出现最小等级
        /// </summary>
        public int StoneAttributeTypeMin;
        /// <summary>
        /// 宝石类型2可出现最大等级
        /// </summary>
        public int StoneAttributeTypeMax;
        /// <summary>
        /// 宝石类型3可出现最小等级
        /// </summary>
        public int StoneStarMin;
        /// <summary>
        /// 宝石类型3可出现最大等级
        /// </summary>
        public int StoneStarMax;
        /// <summary>
        /// 宝石类型4可出现最小等级
        /// </summary>
        public int StoneSkillMin;
        /// <summary>
        /// 宝石类型4可出现最大等级
        /// </summary>
        public int StoneSkillMax;
        /// <summary>
        /// 装备数量基础数值
        /// </summary>
        public int EquipmentBase;
        /// <summary>
        /// 装备掉落系数->从多少到多少增长100%，数值*100%
        /// </summary>
        public float EquipmentDropType;
        /// <summary>
        /// 可出装备最小类型
        /// </summary>
        public int EquipmentTypeMin;
        /// <summary>
        /// 可出装备最大类型
        /// </summary>
        public int EquipmentTypeMax;
        /// <summary>
        /// 掉落装备品质量1的几率
        /// </summary>
        public float EquipmentQuality5;
        /// <summary>
        /// 掉落装备品质量2的几率
        /// </summary>
        public float EquipmentQuality4;
        /// <summary>
        /// 掉落装备品质量3的几率
        /// </summary>
        public float EquipmentQuality3;
        /// <summary>
        /// 掉落装备品质量4的几率
        /// </summary>
        public float EquipmentQuality2;
        /// <summary>
        /// 掉落装备品质量5的几率
        /// </summary>
        public float EquipmentQuality1;
        /// <summary>
        /// 特殊零件数量
        /// </summary>
        public int SpecialPartNumber;
        /// <summary>
        /// 通用零件类型1
        /// </summary>
        public int CommonPart1;
        /// <summary>
        /// 通用零件类型2
        /// </summary>
        public int CommonPart2;
        /// <summary>
        /// 怪物1
        /// </summary>
        public int Enemy1;
        /// <summary>
        /// 怪物2
        /// </summary>
        public int Enemy2;
        /// <summary>
        /// 怪物3
        /// </summary>
        public int Enemy3;
        /// <summary>
        /// 关卡开始剧情
        /// </summary>
        public int StoryEnter;
        /// <summary>
        /// 黑幕剧情
        /// </summary>
        public int StoryOut;

        /// <summary>
        /// Reads all 65 columns by fixed index 0 to 64. A table column added or removed shifts
        /// every later read, so indices and table must change together.
        /// </summary>
        public void Init(Row row)
        {
            // Per the field comment, ID packs the region in 4 digits and the room in 3, for
            // example region 1001 with room 5 gives 1001005.
            this.ID = row.GetField(0).GetInt();
            // Name is read as an int id, not a string.
            this.Name = row.GetField(1).GetInt();
            this.Desc = row.GetField(2).GetString();
            this.Region = row.GetField(3).GetInt();
            this.Section = row.GetField(4).GetInt();
            this.Chaptor = row.GetField(5).GetInt();
            this.Index = row.GetField(6).GetInt();
            this.RoomNumber = row.GetField(7).GetInt();
            this.RoomIdxStart = row.GetField(8).GetInt();
            this.RoomIdxEnd = row.GetField(9).GetInt();
            this.BossId = row.GetField(10).GetInt();
            this.BossItemNumberMin = row.GetField(11).GetInt();
            this.BossItemNumberMax = row.GetField(12).GetInt();
            this.EnemyItemNumberMin = row.GetField(13).GetInt();
            this.EnemyItemNumberMax = row.GetField(14).GetInt();
            this.PassLevelCoinMin = row.GetField(15).GetInt();
            this.PassLevelCoinMax = row.GetField(16).GetInt();
            this.PassLevelCoin2Min = row.GetField(17).GetInt();
            this.PassLevelCoin2Max = row.GetField(18).GetInt();
            // Award rates run from 8 stars down to 3 stars at columns 19 to 24, in descending star
            // order.
            this.PassLevel8AwardRate = row.GetField(19).GetFloat();
            this.PassLevel7AwardRate = row.GetField(20).GetFloat();
            this.PassLevel6AwardRate = row.GetField(21).GetFloat();
            this.PassLevel5AwardRate = row.GetField(22).GetFloat();
            this.PassLevel4AwardRate = row.GetField(23).GetFloat();
            this.PassLevel3AwardRate = row.GetField(24).GetFloat();
            // ItemRate is read as an int, unlike the float drop rates that follow it.
            this.ItemRate = row.GetField(25).GetInt();
            this.StoneRate = row.GetField(26).GetFloat();
            this.SpecialPartRate = row.GetField(27).GetFloat();
            this.CommonPartRate = row.GetField(28).GetFloat();
            this.EquipmentRate = row.GetField(29).GetFloat();
            this.Element3Rate = row.GetField(30).GetFloat();
            this.Element2Rate = row.GetField(31).GetFloat();
            this.Element1Rate = row.GetField(32).GetFloat();
            this.CoinRate = row.GetField(33).GetFloat();
            this.CoinMin = row.GetField(34).GetInt();
            this.CoinMax = row.GetField(35).GetInt();
            this.StoneBase = row.GetField(36).GetInt();
            // StoneDropType is read as an int while EquipmentDropType at column 49 is a float.
            this.StoneDropType = row.GetField(37).GetInt();
            this.StoneTypeMin = row.GetField(38).GetInt();
            this.StoneTypeMax = row.GetField(39).GetInt();
            // Each stone type has a min and max level pair, read min first, in columns 40 to 47.
            this.StoneGunTypeMin = row.GetField(40).GetInt();
            this.StoneGunTypeMax = row.GetField(41).GetInt();
            this.StoneAttributeTypeMin = row.GetField(42).GetInt();
            this.StoneAttributeTypeMax = row.GetField(43).GetInt();
            this.StoneStarMin = row.GetField(44).GetInt();
            this.StoneStarMax = row.GetField(45).GetInt();
            this.StoneSkillMin = row.GetField(46).GetInt();
            this.StoneSkillMax = row.GetField(47).GetInt();
            this.EquipmentBase = row.GetField(48).GetInt();
            this.EquipmentDropType = row.GetField(49).GetFloat();
            this.EquipmentTypeMin = row.GetField(50).GetInt();
            this.EquipmentTypeMax = row.GetField(51).GetInt();
            // Quality chances are read from Quality5 down to Quality1, so column 52 holds
            // Quality5.
            this.EquipmentQuality5 = row.GetField(52).GetFloat();
            this.EquipmentQuality4 = row.GetField(53).GetFloat();
            this.EquipmentQuality3 = row.GetField(54).GetFloat();
            this.EquipmentQuality2 = row.GetField(55).GetFloat();
            this.EquipmentQuality1 = row.GetField(56).GetFloat();
            this.SpecialPartNumber = row.GetField(57).GetInt();
            this.CommonPart1 = row.GetField(58).GetInt();
            this.CommonPart2 = row.GetField(59).GetInt();
            this.Enemy1 = row.GetField(60).GetInt();
            this.Enemy2 = row.GetField(61).GetInt();
            this.Enemy3 = row.GetField(62).GetInt();
            // Story ids close the row at columns 63 and 64.
            this.StoryEnter = row.GetField(63).GetInt();
            this.StoryOut = row.GetField(64).GetInt();
        }
    }
}
