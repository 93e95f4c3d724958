/*
 * Holds one gun table row, which Init fills from columns 0 to 16 in field order.
 */
using System.Text;
using Tuner.Data;

namespace TDStruct
{
	public class gun : ITDStruct
	{
		public int ID;
		public int Name;
		public int Color;
		public string UpdateDesc;
		public int Coin;
		public int Desc;
		public string Feature1;
		public string Feature2;
		public string Feature3;
		/// <summary>
		/// Four part slots follow, each an int id and an int count in adjacent columns. Part1 uses
		/// columns 9 and 10, and Part4 uses 15 and 16.
		/// </summary>
		public int Part1;
		public int Part1Number;
		public int Part2;
		public int Part2Number;
		public int Part3;
		public int Part3Number;
		public int Part4;
		public int Part4Number;

		/// <summary>
		/// Name, Color, Coin and Desc are read as ints, while UpdateDesc and the three Feature
		/// columns are read as strings.
		/// </summary>
		public void Init(Row row)
		{
			this.ID  = row.GetField(0).GetInt();
			this.Name  = row.GetField(1).GetInt();
			this.Color  = row.GetField(2).GetInt();
			this.UpdateDesc  = row.GetField(3).GetString();
			this.Coin  = row.GetField(4).GetInt();
			this.Desc  = row.GetField(5).GetInt();
			this.Feature1  = row.GetField(6).GetString();
			this.Feature2  = row.GetField(7).GetString();
			this.Feature3  = row.GetField(8).GetString();
			this.Part1  = row.GetField(9).GetInt();
			this.Part1Number  = row.GetField(10).GetInt();
			this.Part2  = row.GetField(11).GetInt();
			this.Part2Number  = row.GetField(12).GetInt();
			this.Part3  = row.GetField(13).GetInt();
			this.Part3Number  = row.GetField(14).GetInt();
			this.Part4  = row.GetField(15).GetInt();
			this.Part4Number  = row.GetField(16).GetInt();
		}
		
	}
}
