/*
 * Holds one sound row read by column position. Loop is stored as an int rather than a bool, and
 * pitch and volume are floats read from columns 5 and 6.
 */
using Tuner.Data;
using UnityEngine;

namespace TDStruct
{
    public class sound : ITDStruct
    {
        public int ID;
        public string Name;
        public string Desc;
        public int PathId;
        public int Loop;
        public float pitch;
        public float volume;

        public void Init(Row row)
        {
            this.ID = row.GetField(0).GetInt();
            this.Name = row.GetField(1).GetString();
            this.Desc = row.GetField(2).GetString();
            this.PathId = row.GetField(3).GetInt();
            this.Loop = row.GetField(4).GetInt();
            this.pitch = row.GetField(5).GetFloat();
            this.volume = row.GetField(6).GetFloat();
        }
    }
}
