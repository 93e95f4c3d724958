/*
 * Holds one dialog table row, which Init fills from columns 0 to 10 in field order.
 */
using System.Text;
using Tuner.Data;

namespace TDStruct
{
	public class dialog : ITDStruct
	{
		public int ID;
		public string Name;
		public int DialogType;
		public float BlackDelayTime;
		public int MaskType;
		public int HitRectId;
		public string RoleImgPath;
		public float DelayTime;
		public int Content;
		public string Award;
		public int NextId;

		/// <summary>
		/// Name, RoleImgPath and Award are read as strings, BlackDelayTime and DelayTime as floats,
		/// and the rest as ints. NextId is stored exactly as read, with no lookup of the row it
		/// names.
		/// </summary>
		public void Init(Row row)
		{
			this.ID  = row.GetField(0).GetInt();
			this.Name  = row.GetField(1).GetString();
			this.DialogType  = row.GetField(2).GetInt();
			this.BlackDelayTime  = row.GetField(3).GetFloat();
			this.MaskType  = row.GetField(4).GetInt();
			this.HitRectId  = row.GetField(5).GetInt();
			this.RoleImgPath  = row.GetField(6).GetString();
			this.DelayTime  = row.GetField(7).GetFloat();
			this.Content  = row.GetField(8).GetInt();
			this.Award  = row.GetField(9).GetString();
			this.NextId  = row.GetField(10).GetInt();
		}
		
	}
}
