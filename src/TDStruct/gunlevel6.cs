/*
 * Holds one row of the sixth gun level table, with the same fields and the same 31-column layout,
 * indices 0 to 30, as gunlevel5. Init copies each column into its field by position with a typed
 * getter. The two classes are separate copies, so a change to the table's column order must be
 * made in both Init methods.
 */
using Tuner.Data;
using UnityEngine;

namespace TDStruct
{
    /// <summary>
    /// 枪-level数值-6
    /// </summary>
    public class gunlevel6 : ITDStruct
    {
        /// <summary>
        /// 枪械ID
        /// </summary>
        public int ID;
        /// <summary>
        /// 枪械星级
        /// </summary>
        public int Star;
        /// <summary>
        /// 枪械等级
        /// </summary>
        public int Level;
        /// <summary>
        /// 枪械prefab
        /// </summary>
        public string GunPrefab;
        /// <summary>
        /// 枪械UIImg的path
        /// </summary>
        public string GunUIImgPath;
        /// <summary>
        /// 枪械升级需要的金币
        /// </summary>
        public int UpdateGold;
        /// <summary>
        /// 枪械进阶需要的金币
        /// </summary>
        public int AddStarGold;
        /// <summary>
        /// 枪械升级需要的零件1
        /// </summary>
        public int UpdatePartNumber1;
        /// <summary>
        /// 枪械升级需要的零件2
        /// </summary>
        public int UpdatePartNumber2;
        /// <summary>
        /// 枪械升级需要的零件3
        /// </summary>
        public int UpdatePartNumber3;
        /// <summary>
        /// 枪械进阶需要的零件1->等于解蔽技能id
        /// </summary>
        public int AddStarPart1;
        /// <summary>
        /// 枪械进阶需要的零件1需要数量
        /// </summary>
        public int AddStarPart1Number;
        /// <summary>
        /// 枪械进阶需要的零件2
        /// </summary>
        public int AddStarPart2;
        /// <summary>
        /// 枪械进阶需要的零件2需要数量
        /// </summary>
        public int AddStarPart2Number;
        /// <summary>
        /// 枪械进阶需要的零件3
        /// </summary>
        public int AddStarPart3;
        /// <summary>
        /// 枪械进阶需要的零件3需要数量
        /// </summary>
        public int AddStarPart3Number;
        /// <summary>
        /// Fourth advancement part id and count, read from columns 16 and 17 after the three
        /// documented id-and-count pairs.
        /// </summary>
        public int AddStarPart4;
        public int AddStarPart4Number;
        /// <summary>
        /// 枪械的基础填弹时间
        /// </summary>
        public float BaseLoadTime;
        /// <summary>
        /// 枪械的基础填弹时间随等级增长系数
        /// </summary>
        public float LoadTimeGunRate;
        /// <summary>
        /// 装备的基础换弹时间（枪械领取可以升级，收集零件可以升级，需要消耗金币）
        /// </summary>
        public float ReLoadTime;
        /// <summary>
        /// 触发概率
        /// </summary>
        public float DobbleAttackRate;
        /// <summary>
        /// 倍率
        /// </summary>
        public float DobbleAttackNumber;
        /// <summary>
        /// 描述1
        /// </summary>
        public string Desc1;
        /// <summary>
        /// 描述1数值
        /// </summary>
        public float Desc1Number;
        /// <summary>
        /// 描述2
        /// </summary>
        public int Desc3;
        /// <summary>
        /// 描述2数值
        /// </summary>
        public float Desc3Number;
        /// <summary>
        /// 描述3
        /// </summary>
        public int Desc4;
        /// <summary>
        /// 描述3数值
        /// </summary>
        public float Desc4Number;
        /// <summary>
        /// 描述4
        /// </summary>
        public int Desc5;
        /// <summary>
        /// 描述4数值
        /// </summary>
        public float Desc5Number;

        /// <summary>
        /// Assigns fields strictly by column index. A missing or reordered column changes which
        /// value each later field receives, and nothing here detects it.
        /// </summary>
        public void Init(Row row)
        {
            // ID, star and level come first, from columns 0 to 2.
            this.ID = row.GetField(0).GetInt();
            this.Star = row.GetField(1).GetInt();
            this.Level = row.GetField(2).GetInt();
            this.GunPrefab = row.GetField(3).GetString();
            this.GunUIImgPath = row.GetField(4).GetString();
            // Columns 5 and 6 are gold costs, and columns 7 to 9 are upgrade part counts with no
            // id column.
            this.UpdateGold = row.GetField(5).GetInt();
            this.AddStarGold = row.GetField(6).GetInt();
            this.UpdatePartNumber1 = row.GetField(7).GetInt();
            this.UpdatePartNumber2 = row.GetField(8).GetInt();
            this.UpdatePartNumber3 = row.GetField(9).GetInt();
            // Advancement parts use alternating id and count columns. For example, part 2 reads
            // its id from column 12 and its count from column 13.
            this.AddStarPart1 = row.GetField(10).GetInt();
            this.AddStarPart1Number = row.GetField(11).GetInt();
            this.AddStarPart2 = row.GetField(12).GetInt();
            this.AddStarPart2Number = row.GetField(13).GetInt();
            this.AddStarPart3 = row.GetField(14).GetInt();
            this.AddStarPart3Number = row.GetField(15).GetInt();
            this.AddStarPart4 = row.GetField(16).GetInt();
            this.AddStarPart4Number = row.GetField(17).GetInt();
            // Columns 18 to 22 are read as floats for load time, reload time and double-attack
            // values.
            this.BaseLoadTime = row.GetField(18).GetFloat();
            this.LoadTimeGunRate = row.GetField(19).GetFloat();
            this.ReLoadTime = row.GetField(20).GetFloat();
            this.DobbleAttackRate = row.GetField(21).GetFloat();
            this.DobbleAttackNumber = row.GetField(22).GetFloat();
            // Desc1 at column 23 is a string, while Desc3 to Desc5 at columns 25, 27 and 29 are
            // ints. Each is followed by a float value column.
            this.Desc1 = row.GetField(23).GetString();
            this.Desc1Number = row.GetField(24).GetFloat();
            this.Desc3 = row.GetField(25).GetInt();
            this.Desc3Number = row.GetField(26).GetFloat();
            this.Desc4 = row.GetField(27).GetInt();
            this.Desc4Number = row.GetField(28).GetFloat();
            this.Desc5 = row.GetField(29).GetInt();
            this.Desc5Number = row.GetField(30).GetFloat();
        }
    }
}
