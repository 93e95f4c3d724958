/*
 * Holds one row that pairs an ID from column 0 with a coin amount from column 1.
 */
using Tuner.Data;
using UnityEngine;

namespace TDStruct
{
    public class packageextraprice : ITDStruct
    {
        public int ID;
        public int coin;

        public void Init(Row row)
        {
            this.ID = row.GetField(0).GetInt();
            this.coin = row.GetField(1).GetInt();
        }
    }
}
