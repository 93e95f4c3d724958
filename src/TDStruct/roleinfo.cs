/*
 * Holds one role row. Init reads an ID, a name id, an UnlockLevel string and a description id,
 * then ten float stats from columns 4 to 13.
 */
using Tuner.Data;
using UnityEngine;

namespace TDStruct
{
    public class roleinfo : ITDStruct
    {
        public int ID;
        public int Name;
        public string UnlockLevel;
        public int Desc;
        public float BaseHp;
        public float BaseSaveCover;
        public float Defense;
        public float Attack;
        public float Critical;
        public float CriticalDamage;
        public float Reload;
        public float HpPercent;
        public float SaveCoverPercent;

        public float RecoveryPercent;

        public void Init(Row row)
        {
            this.ID = row.GetField(0).GetInt();
            this.Name = row.GetField(1).GetInt();
            // UnlockLevel is read as text rather than an int, and this class does not parse it.
            this.UnlockLevel = row.GetField(2).GetString();
            this.Desc = row.GetField(3).GetInt();
            // Columns 4 to 13 are all read with GetFloat, including the percentage fields in
            // columns 11 to 13.
            this.BaseHp = row.GetField(4).GetFloat();
            this.BaseSaveCover = row.GetField(5).GetFloat();
            this.Defense = row.GetField(6).GetFloat();
            this.Attack = row.GetField(7).GetFloat();
            this.Critical = row.GetField(8).GetFloat();
            this.CriticalDamage = row.GetField(9).GetFloat();
            this.Reload = row.GetField(10).GetFloat();
            this.HpPercent = row.GetField(11).GetFloat();
            this.SaveCoverPercent = row.GetField(12).GetFloat();
            this.RecoveryPercent = row.GetField(13).GetFloat();
        }
    }
}
