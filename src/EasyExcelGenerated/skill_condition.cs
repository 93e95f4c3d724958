namespace EasyExcelGenerated
{
	// 技能效果触发条件ID
	[global::System.Serializable]
	public class skill_condition : EasyExcel.EERowData
	{
		// 技能ID
		[EasyExcel.EEKeyFieldAttribute]
		[UnityEngine.SerializeField]
		private System.Int32 _ID;
		// 技能名字
		[UnityEngine.SerializeField]
		private string _Name;
		// 描述
		[UnityEngine.SerializeField]
		private string _Desc;
		/// <summary>
		/// 技能ID
		/// </summary>
		public System.Int32 ID { get { return _ID; } }
		/// <summary>
		/// 技能名字
		/// </summary>
		public string Name { get { return _Name; } }
		/// <summary>
		/// 描述
		/// </summary>
		public string Desc { get { return _Desc; } }
	}
}
