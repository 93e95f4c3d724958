using Tuner.Data;
using UnityEngine;

namespace TDStruct
{
    /// <summary>
    /// 零件
    /// </summary>
    public class Part2 : ITDStruct
    {
        /// <summary>
        /// 技能实体id
        /// </summary>
        public int ID;
        /// <summary>
        /// 技能显示名
        /// </summary>
        public string Name = "";
        /// <summary>
        /// 技能基础描述
        /// </summary>
        public string Desc = "";
        /// <summary>
        /// Name and Desc start as empty strings, but Init overwrites them with whatever the row
        /// holds.
        /// </summary>
        public void Init(Row row)
        {
            // Columns 0 to 2 are read as ID, Name and Desc.
            this.ID = row.GetField(0).GetInt();
            this.Name = row.GetField(1).GetString();
            this.Desc = row.GetField(2).GetString();
        }
    }
}
