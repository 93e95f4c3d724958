namespace EasyExcelGenerated
{
	/// <summary>
	/// Section row keyed by ID. LevelStart and LevelEnd bound a run of level IDs, and a region's
	/// SectionStart and SctionEnd point at rows of this sheet.
	/// </summary>
	[global::System.Serializable]
	public class section : EasyExcel.EERowData
	{
		// id
		[EasyExcel.EEKeyFieldAttribute]
		[UnityEngine.SerializeField]
		private System.Int32 _ID;
		// 名称
		[UnityEngine.SerializeField]
		private System.Int32 _Name;
		// desc
		[UnityEngine.SerializeField]
		private string _Desc;
		// 包含关卡开始ID
		[UnityEngine.SerializeField]
		private System.Int32 _LevelStart;
		// 包含关卡结尾ID
		[UnityEngine.SerializeField]
		private System.Int32 _LevelEnd;
		/// <summary>
		/// id
		/// </summary>
		public System.Int32 ID { get { return _ID; } }
		/// <summary>
		/// 名称
		/// </summary>
		public System.Int32 Name { get { return _Name; } }
		/// <summary>
		/// desc
		/// </summary>
		public string Desc { get { return _Desc; } }
		/// <summary>
		/// 包含关卡开始ID
		/// </summary>
		public System.Int32 LevelStart { get { return _LevelStart; } }
		/// <summary>
		/// 包含关卡结尾ID
		/// </summary>
		public System.Int32 LevelEnd { get { return _LevelEnd; } }
	}
}
