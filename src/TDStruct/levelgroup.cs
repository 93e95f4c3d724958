using Tuner.Data;
using UnityEngine;

namespace TDStruct
{
    /// <summary>
    /// 关卡组设置（组+组内章节=等同一个老的关卡）
    /// </summary>
    public class levelgroup : ITDStruct
    {
        /// <summary>
        /// 关卡
        /// </summary>
        public int ID;
        /// <summary>
        /// 关卡名称->复用章节节点
        /// </summary>
        public string Name;
        /// <summary>
        /// 包含章节数量
        /// </summary>
        public int LevelNumber;
        /// <summary>
        /// 包含宝石技能数量
        /// </summary>
        public int SkillNumber;
        /// <summary>
        /// 地图尺寸
        /// </summary>
        public int Width;
        /// <summary>
        /// 地图尺寸
        /// </summary>
        public int Height;
        /// <summary>
        /// 开门概率
        /// </summary>
        public float OpenDoorRate;
        /// <summary>
        /// 怪物路点预设前缀
        /// </summary>
        public string EnemyPathPrefix;
        /// <summary>
        /// 关卡范围起始编号
        /// </summary>
        public int EnemyStartId;
        /// <summary>
        /// 关卡范围结束编号
        /// </summary>
        public int EnemyEndId;

        /// <summary>
        /// Reads the ten columns in order; Width and Height are the map size, read as ints from
        /// columns 4 and 5.
        /// </summary>
        public void Init(Row row)
        {
            // Name here is read as a string, unlike the int name ids in level, region and section.
            this.ID = row.GetField(0).GetInt();
            this.Name = row.GetField(1).GetString();
            this.LevelNumber = row.GetField(2).GetInt();
            this.SkillNumber = row.GetField(3).GetInt();
            this.Width = row.GetField(4).GetInt();
            this.Height = row.GetField(5).GetInt();
            // OpenDoorRate is the only float column in this row.
            this.OpenDoorRate = row.GetField(6).GetFloat();
            this.EnemyPathPrefix = row.GetField(7).GetString();
            // EnemyStartId and EnemyEndId close the row as a start and end pair of ids.
            this.EnemyStartId = row.GetField(8).GetInt();
            this.EnemyEndId = row.GetField(9).GetInt();
        }
    }
}
