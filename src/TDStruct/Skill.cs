using Tuner.Data;
using UnityEngine;

namespace TDStruct
{
    /// <summary>
    /// 宝石技能
    /// </summary>
    public class Skill : ITDStruct
    {
        /// <summary>
        /// 技能实体id
        /// </summary>
        public int ID;
        /// <summary>
        /// 技能名
        /// </summary>
        public string Name;
        /// <summary>
        /// 技能基础描述
        /// </summary>
        public string Desc;
        /// <summary>
        /// 技能发动条件
        /// </summary>
        public int condition;
        /// <summary>
        /// 技能作用效果1
        /// </summary>
        public int effect1;
        /// <summary>
        /// 技能作用效果2
        /// </summary>
        public int effect2;
        /// <summary>
        /// 技能作用效果3
        /// </summary>
        public int effect3;

        /// <summary>
        /// Reads columns 0 to 6. condition and effect1 to effect3 are int ids, read after the two
        /// text columns.
        /// </summary>
        public void Init(Row row)
        {
            this.ID = row.GetField(0).GetInt();
            this.Name = row.GetField(1).GetString();
            this.Desc = row.GetField(2).GetString();
            this.condition = row.GetField(3).GetInt();
            this.effect1 = row.GetField(4).GetInt();
            this.effect2 = row.GetField(5).GetInt();
            this.effect3 = row.GetField(6).GetInt();
        }
    }
}
