namespace EasyExcelGenerated
{
	/// <summary>
	/// Region row keyed by ID. SectionStart and SctionEnd bound a run of section IDs, and the
	/// misspelled SctionEnd name is kept because the generated serialized field uses it. Which
	/// bound is inclusive depends on the code that reads them.
	/// </summary>
	[global::System.Serializable]
	public class region : EasyExcel.EERowData
	{
		// id
		[EasyExcel.EEKeyFieldAttribute]
		[UnityEngine.SerializeField]
		private System.Int32 _ID;
		// 区域名称
		[UnityEngine.SerializeField]
		private System.Int32 _Name;
		// desc
		[UnityEngine.SerializeField]
		private string _Desc;
		// 图标路径
		[UnityEngine.SerializeField]
		private string _IconPath;
		// 包含章节开始ID
		[UnityEngine.SerializeField]
		private System.Int32 _SectionStart;
		// 包含章节结尾ID
		[UnityEngine.SerializeField]
		private System.Int32 _SctionEnd;
		/// <summary>
		/// id
		/// </summary>
		public System.Int32 ID { get { return _ID; } }
		/// <summary>
		/// 区域名称
		/// </summary>
		public System.Int32 Name { get { return _Name; } }
		/// <summary>
		/// desc
		/// </summary>
		public string Desc { get { return _Desc; } }
		/// <summary>
		/// 图标路径
		/// </summary>
		public string IconPath { get { return _IconPath; } }
		/// <summary>
		/// 包含章节开始ID
		/// </summary>
		public System.Int32 SectionStart { get { return _SectionStart; } }
		/// <summary>
		/// 包含章节结尾ID
		/// </summary>
		public System.Int32 SctionEnd { get { return _SctionEnd; } }
	}
}
