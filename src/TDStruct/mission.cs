/*
 * Holds one mission row, read by Init from columns 0 to 14 in field order. Columns 0 to 9 are ints
 * covering the mission type, description id, filter values, and the required count and star. These
 * are followed by a reward string and two reward pairs, each a path and a count.
 */
using Tuner.Data;
using UnityEngine;

namespace TDStruct
{
    public class mission : ITDStruct
    {
        public int ID;
        public int MissionType;
        public int Desc;
        public int Guntype;
        public int EquipType;
        public int StoneType;
        public int Level;
        public int LevelId;
        public int NeedNum;
        public int Star;
        public string Reward;
        public string Reward1Path;
        public int Reward1Num;
        public string Reward2Path;
        public int Reward2Num;

        public void Init(Row row)
        {
            this.ID = row.GetField(0).GetInt();
            this.MissionType = row.GetField(1).GetInt();
            this.Desc = row.GetField(2).GetInt();
            this.Guntype = row.GetField(3).GetInt();
            this.EquipType = row.GetField(4).GetInt();
            this.StoneType = row.GetField(5).GetInt();
            this.Level = row.GetField(6).GetInt();
            this.LevelId = row.GetField(7).GetInt();
            this.NeedNum = row.GetField(8).GetInt();
            this.Star = row.GetField(9).GetInt();
            // Reward is kept as an unparsed string, and nothing in this class splits or checks it.
            this.Reward = row.GetField(10).GetString();
            this.Reward1Path = row.GetField(11).GetString();
            this.Reward1Num = row.GetField(12).GetInt();
            this.Reward2Path = row.GetField(13).GetString();
            this.Reward2Num = row.GetField(14).GetInt();
        }
    }
}
