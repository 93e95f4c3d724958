/*
 * Holds one achievement table row as public fields. Init fills them by fixed column position,
 * reading columns 0 to 7 in the order the fields are declared.
 */
using System.Text;
using Tuner.Data;

namespace TDStruct
{
	public class achievement : ITDStruct
	{
		public int ID;
		public int Level;
		public int LevelType;
		public int Name;
		public int NextLevelNum;
		public string IconPath;
		public int Desc;
		public int DimondNum;

		/// <summary>
		/// IconPath is the only column read as a string. The other seven are read as ints,
		/// including Name and Desc.
		/// </summary>
		public void Init(Row row)
		{
			this.ID  = row.GetField(0).GetInt();
			this.Level  = row.GetField(1).GetInt();
			this.LevelType  = row.GetField(2).GetInt();
			this.Name  = row.GetField(3).GetInt();
			this.NextLevelNum  = row.GetField(4).GetInt();
			this.IconPath  = row.GetField(5).GetString();
			this.Desc  = row.GetField(6).GetInt();
			this.DimondNum  = row.GetField(7).GetInt();
		}
		
	}
}
