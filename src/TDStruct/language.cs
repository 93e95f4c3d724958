/*
 * Holds one localization row. Init reads an int ID from column 0 and four strings from columns 1
 * to 4: a description, English, simplified Chinese and traditional Chinese text.
 */
using Tuner.Data;
using UnityEngine;

namespace TDStruct
{
    public class language : ITDStruct
    {
        public int ID;
        public string Desc;
        public string English;
        public string SimplifiedChinese;
        public string TraditionalChinese;

        public void Init(Row row)
        {
            this.ID = row.GetField(0).GetInt();
            this.Desc = row.GetField(1).GetString();
            this.English = row.GetField(2).GetString();
            this.SimplifiedChinese = row.GetField(3).GetString();
            this.TraditionalChinese = row.GetField(4).GetString();
        }
    }
}
