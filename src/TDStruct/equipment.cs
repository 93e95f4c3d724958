/*
 * Holds one equipment table row, which Init fills from 44 columns (0 to 43) by fixed position. The
 * identifying and display columns come first. Next come three base attribute slots and eight
 * expand slots, each an int type followed by a float down value and a float up value. Two int coin
 * columns close the row.
 */
using System.Text;
using Tuner.Data;

namespace TDStruct
{
	public class equipment : ITDStruct
	{
		public int ID;
		public int Quality;
		public int type;
		public int Level;
		/// <summary>
		/// Name is read as an int, while Desc and IconPath are read as strings.
		/// </summary>
		public int Name;
		public string Desc;
		public string IconPath;
		/// <summary>
		/// BaseCount is its own int column at 7. Init does not compare it with the three base
		/// slots; it reads all three regardless.
		/// </summary>
		public int BaseCount;
		/// <summary>
		/// Base attribute slot n occupies columns 3n+5 to 3n+7, in the order type, down, up. For
		/// example, slot 1 is columns 8 to 10 and slot 3 is 14 to 16.
		/// </summary>
		public int AttributeType1;
		public float AttributeNumberDown1;
		public float AttributeNumberUp1;
		public int AttributeType2;
		public float AttributeNumberDown2;
		public float AttributeNumberUp2;
		public int AttributeType3;
		public float AttributeNumberDown3;
		public float AttributeNumberUp3;
		/// <summary>
		/// ExpandCount sits between the two slot groups at column 17. Like BaseCount, it does not
		/// limit how many expand slots Init reads; all eight are always read.
		/// </summary>
		public int ExpandCount;
		/// <summary>
		/// Expand slot n occupies columns 3n+15 to 3n+17, in the order type, down, up. For example,
		/// slot 1 is columns 18 to 20 and slot 8 is 39 to 41.
		/// </summary>
		public int ExpandType1;
		public float ExpandAttributeDown1;
		public float ExpandAttributeUp1;
		public int ExpandType2;
		public float ExpandAttributeDown2;
		public float ExpandAttributeUp2;
		public int ExpandType3;
		public float ExpandAttributeDown3;
		public float ExpandAttributeUp3;
		public int ExpandType4;
		public float ExpandAttributeDown4;
		public float ExpandAttributeUp4;
		public int ExpandType5;
		public float ExpandAttributeDown5;
		public float ExpandAttributeUp5;
		public int ExpandType6;
		public float ExpandAttributeDown6;
		public float ExpandAttributeUp6;
		public int ExpandType7;
		public float ExpandAttributeDown7;
		public float ExpandAttributeUp7;
		public int ExpandType8;
		public float ExpandAttributeDown8;
		public float ExpandAttributeUp8;
		public int Coin;
		public int CoinUp;

		/// <summary>
		/// Every index is a literal. Inserting a column in the source table means renumbering every
		/// later GetField call by hand.
		/// </summary>
		public void Init(Row row)
		{
			this.ID  = row.GetField(0).GetInt();
			this.Quality  = row.GetField(1).GetInt();
			this.type  = row.GetField(2).GetInt();
			this.Level  = row.GetField(3).GetInt();
			this.Name  = row.GetField(4).GetInt();
			this.Desc  = row.GetField(5).GetString();
			this.IconPath  = row.GetField(6).GetString();
			this.BaseCount  = row.GetField(7).GetInt();
			this.AttributeType1  = row.GetField(8).GetInt();
			this.AttributeNumberDown1  = row.GetField(9).GetFloat();
			this.AttributeNumberUp1  = row.GetField(10).GetFloat();
			this.AttributeType2  = row.GetField(11).GetInt();
			this.AttributeNumberDown2  = row.GetField(12).GetFloat();
			this.AttributeNumberUp2  = row.GetField(13).GetFloat();
			this.AttributeType3  = row.GetField(14).GetInt();
			this.AttributeNumberDown3  = row.GetField(15).GetFloat();
			this.AttributeNumberUp3  = row.GetField(16).GetFloat();
			this.ExpandCount  = row.GetField(17).GetInt();
			this.ExpandType1  = row.GetField(18).GetInt();
			this.ExpandAttributeDown1  = row.GetField(19).GetFloat();
			this.ExpandAttributeUp1  = row.GetField(20).GetFloat();
			this.ExpandType2  = row.GetField(21).GetInt();
			this.ExpandAttributeDown2  = row.GetField(22).GetFloat();
			this.ExpandAttributeUp2  = row.GetField(23).GetFloat();
			this.ExpandType3  = row.GetField(24).GetInt();
			this.ExpandAttributeDown3  = row.GetField(25).GetFloat();
			this.ExpandAttributeUp3  = row.GetField(26).GetFloat();
			this.ExpandType4  = row.GetField(27).GetInt();
			this.ExpandAttributeDown4  = row.GetField(28).GetFloat();
			this.ExpandAttributeUp4  = row.GetField(29).GetFloat();
			this.ExpandType5  = row.GetField(30).GetInt();
			this.ExpandAttributeDown5  = row.GetField(31).GetFloat();
			this.ExpandAttributeUp5  = row.GetField(32).GetFloat();
			this.ExpandType6  = row.GetField(33).GetInt();
			this.ExpandAttributeDown6  = row.GetField(34).GetFloat();
			this.ExpandAttributeUp6  = row.GetField(35).GetFloat();
			this.ExpandType7  = row.GetField(36).GetInt();
			this.ExpandAttributeDown7  = row.GetField(37).GetFloat();
			this.ExpandAttributeUp7  = row.GetField(38).GetFloat();
			this.ExpandType8  = row.GetField(39).GetInt();
			this.ExpandAttributeDown8  = row.GetField(40).GetFloat();
			this.ExpandAttributeUp8  = row.GetField(41).GetFloat();
			this.Coin  = row.GetField(42).GetInt();
			this.CoinUp  = row.GetField(43).GetInt();
		}
		
	}
}
