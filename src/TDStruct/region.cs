using Tuner.Data;
using UnityEngine;

namespace TDStruct
{
    /// <summary>
    /// 界别
    /// </summary>
    public class region : ITDStruct
    {
        /// <summary>
        /// 界别ID（内部ID=4位）
        /// </summary>
        public int ID;
        /// <summary>
        /// 界别名称
        /// </summary>
        public int Name;
        /// <summary>
        /// 界别介绍（简短描述）
        /// </summary>
        public string Desc;
        /// <summary>
        /// 界别图标
        /// </summary>
        public string IconPath;
        /// <summary>
        /// 包含章节起始编号
        /// </summary>
        public int SectionStart;
        /// <summary>
        /// 包含章节终止编号
        /// </summary>
        public int SctionEnd;

        /// <summary>
        /// Section range bounds are read as ints from columns 4 and 5.
        /// </summary>
        public void Init(Row row)
        {
            this.ID = row.GetField(0).GetInt();
            this.Name = row.GetField(1).GetInt();
            this.Desc = row.GetField(2).GetString();
            this.IconPath = row.GetField(3).GetString();
            this.SectionStart = row.GetField(4).GetInt();
            // SctionEnd keeps its spelling; it is the field that stores the end of the section
            // range.
            this.SctionEnd = row.GetField(5).GetInt();
        }
    }
}
