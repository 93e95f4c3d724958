/*
 * Holds one gunlevel3 table row, which Init populates from columns 0 to 30 by fixed index. The
 * same fields and indices appear in gunlevel, gunlevel1, gunlevel2 and gunlevel4, so a change to
 * the table layout must be applied to all five.
 */
using System.Text;
using Tuner.Data;

namespace TDStruct
{
	public class gunlevel3 : ITDStruct
	{
		public int ID;
		public int Star;
		public int Level;
		public string GunPrefab;
		public string GunUIImgPath;
		public int UpdateGold;
		public int AddStarGold;
		/// <summary>
		/// Columns 7 to 9 give three part counts with no id columns of their own, unlike the
		/// AddStar pairs after them.
		/// </summary>
		public int UpdatePartNumber1;
		public int UpdatePartNumber2;
		public int UpdatePartNumber3;
		/// <summary>
		/// AddStar slot n is an int id at column 2n+8 followed by its int count at 2n+9. Slot 1
		/// starts at column 10, and slot 4 ends at 17.
		/// </summary>
		public int AddStarPart1;
		public int AddStarPart1Number;
		public int AddStarPart2;
		public int AddStarPart2Number;
		public int AddStarPart3;
		public int AddStarPart3Number;
		public int AddStarPart4;
		public int AddStarPart4Number;
		public float BaseLoadTime;
		public float LoadTimeGunRate;
		public float ReLoadTime;
		public float DobbleAttackRate;
		public float DobbleAttackNumber;
		public string Desc1;
		public float Desc1Number;
		public int Desc3;
		public float Desc3Number;
		public int Desc4;
		public float Desc4Number;
		public int Desc5;
		public float Desc5Number;

		public void Init(Row row)
		{
			this.ID  = row.GetField(0).GetInt();
			this.Star  = row.GetField(1).GetInt();
			this.Level  = row.GetField(2).GetInt();
			this.GunPrefab  = row.GetField(3).GetString();
			this.GunUIImgPath  = row.GetField(4).GetString();
			this.UpdateGold  = row.GetField(5).GetInt();
			this.AddStarGold  = row.GetField(6).GetInt();
			this.UpdatePartNumber1  = row.GetField(7).GetInt();
			this.UpdatePartNumber2  = row.GetField(8).GetInt();
			this.UpdatePartNumber3  = row.GetField(9).GetInt();
			this.AddStarPart1  = row.GetField(10).GetInt();
			this.AddStarPart1Number  = row.GetField(11).GetInt();
			this.AddStarPart2  = row.GetField(12).GetInt();
			this.AddStarPart2Number  = row.GetField(13).GetInt();
			this.AddStarPart3  = row.GetField(14).GetInt();
			this.AddStarPart3Number  = row.GetField(15).GetInt();
			this.AddStarPart4  = row.GetField(16).GetInt();
			this.AddStarPart4Number  = row.GetField(17).GetInt();
			this.BaseLoadTime  = row.GetField(18).GetFloat();
			this.LoadTimeGunRate  = row.GetField(19).GetFloat();
			this.ReLoadTime  = row.GetField(20).GetFloat();
			this.DobbleAttackRate  = row.GetField(21).GetFloat();
			this.DobbleAttackNumber  = row.GetField(22).GetFloat();
			// The Desc block pairs each Desc value with a float number. Desc1 is a string and
			// Desc3 to Desc5 are ints. There is no Desc2 column, so Desc3 is read from column 25
			// directly after Desc1Number.
			this.Desc1  = row.GetField(23).GetString();
			this.Desc1Number  = row.GetField(24).GetFloat();
			this.Desc3  = row.GetField(25).GetInt();
			this.Desc3Number  = row.GetField(26).GetFloat();
			this.Desc4  = row.GetField(27).GetInt();
			this.Desc4Number  = row.GetField(28).GetFloat();
			this.Desc5  = row.GetField(29).GetInt();
			this.Desc5Number  = row.GetField(30).GetFloat();
		}
		
	}
}
