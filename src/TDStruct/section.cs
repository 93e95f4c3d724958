using Tuner.Data;
using UnityEngine;

namespace TDStruct
{
    /// <summary>
    /// 关卡章节设置
    /// </summary>
    public class section : ITDStruct
    {
        /// <summary>
        /// 关卡章节ID
        /// </summary>
        public int ID;
        /// <summary>
        /// 关卡章节名称
        /// </summary>
        public int Name;
        /// <summary>
        /// 关卡章节描述
        /// </summary>
        public string Desc;
        /// <summary>
        /// 关卡章节起始编号
        /// </summary>
        public int LevelStart;
        /// <summary>
        /// 关卡章节终止编号
        /// </summary>
        public int LevelEnd;

        /// <summary>
        /// Name is an int id, while LevelStart and LevelEnd are read from columns 3 and 4 as the
        /// chapter's level range.
        /// </summary>
        public void Init(Row row)
        {
            this.ID = row.GetField(0).GetInt();
            this.Name = row.GetField(1).GetInt();
            this.Desc = row.GetField(2).GetString();
            this.LevelStart = row.GetField(3).GetInt();
            this.LevelEnd = row.GetField(4).GetInt();
        }
    }
}
