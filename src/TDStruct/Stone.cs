using Tuner.Data;
using UnityEngine;

namespace TDStruct
{
    /// <summary>
    /// 宝石技能
    /// </summary>
    public class Stone : ITDStruct
    {
        /// <summary>
        /// 宝石Id
        /// </summary>
        public int ID;
        /// <summary>
        /// 宝石名称（多语言Id）
        /// </summary>
        public int Name;
        /// <summary>
        /// 类型1
        /// </summary>
        public int StoneType;
        /// <summary>
        /// 类型2
        /// </summary>
        public int GunType;
        /// <summary>
        /// 类型3
        /// </summary>
        public int AttributeType;
        /// <summary>
        /// 宝石星级->被动技能祭天发动效果系数
        /// </summary>
        public int Star;
        /// <summary>
        /// 宝石技能->技能Id，1个位置1个技能id（不同等级不同效果）
        /// </summary>
        public int SkillId;
        /// <summary>
        /// 资源路径
        /// </summary>
        public string IconPath;
        /// <summary>
        /// 资源路径
        /// </summary>
        public string CellIncoPath;
        /// <summary>
        /// 描述，包含结构化的效果（多语言Id）
        /// </summary>
        public int Desc;
        /// <summary>
        /// 技能条件触发随机数幸运值系数（仅在技能是5类条件触发的时候起作用，即宝石类型=5）
        /// </summary>
        public float param_condition;
        /// <summary>
        /// 技能概率效果系数（龙打玩法时候起作用，概率累计*effect3数值=触发条件数，这个~只能得到effect1=0.3好一点的数值）
        /// </summary>
        public float param_rate;
        /// <summary>
        /// 技能效果系数1->攻击额外伤害（百分比系数）->Desc1
        /// </summary>
        public float param_effect1;
        /// <summary>
        /// 技能效果系数2->特殊类型1(李白)：是否吸收枪械原始伤害做修正
        /// 特殊类型2（扫射伯爵）：是否对怪物特殊类型做伤害加成
        /// </summary>
        public float param_effect2;
        /// <summary>
        /// 技能效果系数3->额外技能效果1（攻速加成）->Desc3
        /// </summary>
        public float param_effect3;
        /// <summary>
        /// 宝石进阶需要的宝石数量
        /// </summary>
        public int AddStarNumber;
        /// <summary>
        /// 宝石分解可以获得的碎片数量
        /// </summary>
        public int DecomposeNumber;
        /// <summary>
        /// 宝石属性随机数量1（从 个数量 到 个数量  中随机一个->Desc2）
        /// </summary>
        public float AttributeNumberDown1;
        /// <summary>
        /// 宝石属性随机数量1（从 个数量 到 个数量  中随机一个->Desc2）
        /// </summary>
        public float AttributeNumberUp1;

        /// <summary>
        /// Reads columns 0 to 18 in order. Columns 2 to 6 are int type, star and skill ids,
        /// followed by two icon path strings.
        /// </summary>
        public void Init(Row row)
        {
            this.ID = row.GetField(0).GetInt();
            this.Name = row.GetField(1).GetInt();
            this.StoneType = row.GetField(2).GetInt();
            this.GunType = row.GetField(3).GetInt();
            this.AttributeType = row.GetField(4).GetInt();
            this.Star = row.GetField(5).GetInt();
            this.SkillId = row.GetField(6).GetInt();
            this.IconPath = row.GetField(7).GetString();
            this.CellIncoPath = row.GetField(8).GetString();
            // Desc is an int id placed after the icon paths at column 9, not beside Name.
            this.Desc = row.GetField(9).GetInt();
            // Columns 10 to 14 are the float skill parameters, in the order condition, rate,
            // effect1, effect2, effect3.
            this.param_condition = row.GetField(10).GetFloat();
            this.param_rate = row.GetField(11).GetFloat();
            this.param_effect1 = row.GetField(12).GetFloat();
            this.param_effect2 = row.GetField(13).GetFloat();
            this.param_effect3 = row.GetField(14).GetFloat();
            this.AddStarNumber = row.GetField(15).GetInt();
            this.DecomposeNumber = row.GetField(16).GetInt();
            // The random attribute range is read lower bound first, from column 17, then upper
            // bound from column 18.
            this.AttributeNumberDown1 = row.GetField(17).GetFloat();
            this.AttributeNumberUp1 = row.GetField(18).GetFloat();
        }
    }
}
