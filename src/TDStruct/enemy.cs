/*
 * Holds one enemy table row as fields, which Init sets from columns 0 to 12 in the order the
 * fields are declared.
 */
using System.Text;
using Tuner.Data;

namespace TDStruct
{
	public class enemy : ITDStruct
	{
		public int ID;
		public int Level;
		public string Name;
		public string Desc;
		public float Attack;
		public float DoubleAttackRate;
		public float DoubleAttackNumber;
		public float BulletAttack;
		public float Hp;
		public float Defence;
		public float DefenceRatio;
		public float Shield;
		public float ItemRate;

		/// <summary>
		/// Only ID and Level are read as ints, and Name and Desc as strings. Every value from
		/// Attack through ItemRate (columns 4 to 12) is read as a float, so those columns may hold
		/// fractions.
		/// </summary>
		public void Init(Row row)
		{
			this.ID  = row.GetField(0).GetInt();
			this.Level  = row.GetField(1).GetInt();
			this.Name  = row.GetField(2).GetString();
			this.Desc  = row.GetField(3).GetString();
			this.Attack  = row.GetField(4).GetFloat();
			this.DoubleAttackRate  = row.GetField(5).GetFloat();
			this.DoubleAttackNumber  = row.GetField(6).GetFloat();
			this.BulletAttack  = row.GetField(7).GetFloat();
			this.Hp  = row.GetField(8).GetFloat();
			this.Defence  = row.GetField(9).GetFloat();
			this.DefenceRatio  = row.GetField(10).GetFloat();
			this.Shield  = row.GetField(11).GetFloat();
			this.ItemRate  = row.GetField(12).GetFloat();
		}
		
	}
}
