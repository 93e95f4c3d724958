/*
 * Maps one adboxreward table row onto typed fields through Init, reading 34 columns (0 to 33) by
 * position. The row repeats one pattern: a float rate followed by int values. The junior part
 * comes first, with a multiple range. Then come six numbered part slots, each with an id and a
 * min/max count. Last come coin, with a multiple range, and dimond, with a count range.
 */
using Tuner.Data;

namespace TDStruct
{
	public class adboxreward : ITDStruct
	{
		public int ID;
		/// <summary>
		/// Each group opens with a float rate read by GetFloat, and the ints after it are read by
		/// GetInt. The source table must keep those column types in the same places.
		/// </summary>
		public float JuniorPartRate;
		public int JuniorPartMultipleMin;
		public int JuniorPartMultipleMax;
		public float Part1Rate;
		/// <summary>
		/// Part slots 1 to 6 each take four consecutive columns: rate, id, min, max. Slot n
		/// therefore starts at column 4n. For example, Part3 begins at column 12 and Part6 at 24,
		/// which leaves coin starting at 28.
		/// </summary>
		public int Part1Id;
		public int Part1NumMin;
		public int Part1NumMax;
		public float Part2Rate;
		public int Part2Id;
		public int Part2NumMin;
		public int Part2NumMax;
		public float Part3Rate;
		public int Part3Id;
		public int Part3NumMin;
		public int Part3NumMax;
		public float Part4Rate;
		public int Part4Id;
		public int Part4NumMin;
		public int Part4NumMax;
		public float Part5Rate;
		public int Part5Id;
		public int Part5NumMin;
		public int Part5NumMax;
		public float Part6Rate;
		public int Part6Id;
		public int Part6NumMin;
		public int Part6NumMax;
		public float CoinRate;
		public int CoinMultipleMin;
		public int CoinMultipleMax;
		public float DimondRate;
		public int DimondNumMin;
		public int DimondNumMax;

		/// <summary>
		/// Every column index is a literal. Adding or removing a column in the table shifts all
		/// later indices, and each GetField call after it must be renumbered.
		/// </summary>
		public void Init(Row row)
		{
			this.ID  = row.GetField(0).GetInt();
			this.JuniorPartRate  = row.GetField(1).GetFloat();
			this.JuniorPartMultipleMin  = row.GetField(2).GetInt();
			this.JuniorPartMultipleMax  = row.GetField(3).GetInt();
			this.Part1Rate  = row.GetField(4).GetFloat();
			this.Part1Id  = row.GetField(5).GetInt();
			this.Part1NumMin  = row.GetField(6).GetInt();
			this.Part1NumMax  = row.GetField(7).GetInt();
			this.Part2Rate  = row.GetField(8).GetFloat();
			this.Part2Id  = row.GetField(9).GetInt();
			this.Part2NumMin  = row.GetField(10).GetInt();
			this.Part2NumMax  = row.GetField(11).GetInt();
			this.Part3Rate  = row.GetField(12).GetFloat();
			this.Part3Id  = row.GetField(13).GetInt();
			this.Part3NumMin  = row.GetField(14).GetInt();
			this.Part3NumMax  = row.GetField(15).GetInt();
			this.Part4Rate  = row.GetField(16).GetFloat();
			this.Part4Id  = row.GetField(17).GetInt();
			this.Part4NumMin  = row.GetField(18).GetInt();
			this.Part4NumMax  = row.GetField(19).GetInt();
			this.Part5Rate  = row.GetField(20).GetFloat();
			this.Part5Id  = row.GetField(21).GetInt();
			this.Part5NumMin  = row.GetField(22).GetInt();
			this.Part5NumMax  = row.GetField(23).GetInt();
			this.Part6Rate  = row.GetField(24).GetFloat();
			this.Part6Id  = row.GetField(25).GetInt();
			this.Part6NumMin  = row.GetField(26).GetInt();
			this.Part6NumMax  = row.GetField(27).GetInt();
			this.CoinRate  = row.GetField(28).GetFloat();
			this.CoinMultipleMin  = row.GetField(29).GetInt();
			this.CoinMultipleMax  = row.GetField(30).GetInt();
			this.DimondRate  = row.GetField(31).GetFloat();
			this.DimondNumMin  = row.GetField(32).GetInt();
			this.DimondNumMax  = row.GetField(33).GetInt();
		}
		
	}
}
