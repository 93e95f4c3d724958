using Tuner.Data;
using UnityEngine;

namespace TDStruct
{
    /// <summary>
    /// 宝石条件库
    /// </summary>
    public class skill_condition : ITDStruct
    {
        /// <summary>
        /// 技能ID
        /// </summary>
        public int ID;
        /// <summary>
        /// 技能名
        /// </summary>
        public string Name;
        /// <summary>
        /// 技能描述
        /// </summary>
        public string Desc;

        /// <summary>
        /// Three columns: int ID, then Name and Desc as strings.
        /// </summary>
        public void Init(Row row)
        {
            this.ID = row.GetField(0).GetInt();
            this.Name = row.GetField(1).GetString();
            this.Desc = row.GetField(2).GetString();
        }
    }
}
