using Tuner.Data;
using UnityEngine;

namespace TDStruct
{
    /// <summary>
    /// 宝石技能
    /// </summary>
    public class Part : ITDStruct
    {
        /// <summary>
        /// 零件ID
        /// </summary>
        public int ID;
        /// <summary>
        /// 零件名称（多语言Id）
        /// </summary>
        public int Name;
        /// <summary>
        /// 零件描述（多语言Id）
        /// </summary>
        public int Desc;
        /// <summary>
        /// 资源路径
        /// </summary>
        public string IconPath;
        /// <summary>
        /// 零件可升级到
        /// </summary>
        public string LevelList;
        /// <summary>
        /// 枪械ID，枪械自己的零件化
        /// </summary>
        public int gunid;

        /// <summary>
        /// Name and Desc are int ids read from columns 1 and 2. LevelList is kept as the raw string
        /// from column 4, unparsed.
        /// </summary>
        public void Init(Row row)
        {
            this.ID = row.GetField(0).GetInt();
            this.Name = row.GetField(1).GetInt();
            this.Desc = row.GetField(2).GetInt();
            this.IconPath = row.GetField(3).GetString();
            this.LevelList = row.GetField(4).GetString();
            // gunid is the last column, linking this part to a gun.
            this.gunid = row.GetField(5).GetInt();
        }
    }
}
