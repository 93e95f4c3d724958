namespace EasyExcelGenerated
{
	// 零件表
	[global::System.Serializable]
	public class Part : EasyExcel.EERowData
	{
		// id
		[EasyExcel.EEKeyFieldAttribute]
		[UnityEngine.SerializeField]
		private System.Int32 _ID;
		// 名字
		[UnityEngine.SerializeField]
		private System.Int32 _Name;
		// 描述
		[UnityEngine.SerializeField]
		private System.Int32 _Desc;
		// 图标路径
		[UnityEngine.SerializeField]
		private string _IconPath;
		// 出现关卡List1
		[UnityEngine.SerializeField]
		private string _LevelList;
		// 出现枪的ID
		[UnityEngine.SerializeField]
		private System.Int32 _gunid;
		/// <summary>
		/// id
		/// </summary>
		public System.Int32 ID { get { return _ID; } }
		/// <summary>
		/// 名字
		/// </summary>
		public System.Int32 Name { get { return _Name; } }
		/// <summary>
		/// 描述
		/// </summary>
		public System.Int32 Desc { get { return _Desc; } }
		/// <summary>
		/// 图标路径
		/// </summary>
		public string IconPath { get { return _IconPath; } }
		/// <summary>
		/// 出现关卡List1
		/// </summary>
		public string LevelList { get { return _LevelList; } }
		/// <summary>
		/// 出现枪的ID
		/// </summary>
		public System.Int32 gunid { get { return _gunid; } }
	}
}
