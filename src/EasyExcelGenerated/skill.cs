namespace EasyExcelGenerated
{
	// 技能表
	[global::System.Serializable]
	public class Skill : EasyExcel.EERowData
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
		// 触发条件
		[UnityEngine.SerializeField]
		private System.Int32 _condition;
		// 技能效果1
		[UnityEngine.SerializeField]
		private System.Int32 _effect1;
		// 技能效果2
		[UnityEngine.SerializeField]
		private System.Int32 _effect2;
		// 技能效果3
		[UnityEngine.SerializeField]
		private System.Int32 _effect3;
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
		/// <summary>
		/// 触发条件
		/// </summary>
		public System.Int32 condition { get { return _condition; } }
		/// <summary>
		/// 技能效果1
		/// </summary>
		public System.Int32 effect1 { get { return _effect1; } }
		/// <summary>
		/// 技能效果2
		/// </summary>
		public System.Int32 effect2 { get { return _effect2; } }
		/// <summary>
		/// 技能效果3
		/// </summary>
		public System.Int32 effect3 { get { return _effect3; } }
	}
}
