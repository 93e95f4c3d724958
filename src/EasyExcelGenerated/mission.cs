namespace EasyExcelGenerated
{
	/// <summary>
	/// Mission row keyed by ID. Desc is an int rather than text, so it is an id to look up
	/// elsewhere. Reward2 pairs a path with a count, like Reward1. A slot whose path is empty or
	/// null gives nothing to load, so callers should check the path before using the count.
	/// </summary>
	[global::System.Serializable]
	public class mission : EasyExcel.EERowData
	{
		// 任务Id
		[EasyExcel.EEKeyFieldAttribute]
		[UnityEngine.SerializeField]
		private System.Int32 _ID;
		// 任务类型
		[UnityEngine.SerializeField]
		private System.Int32 _MissionType;
		// 任务描述
		[UnityEngine.SerializeField]
		private System.Int32 _Desc;
		// 枪械类型
		[UnityEngine.SerializeField]
		private System.Int32 _Guntype;
		// 装备类型
		[UnityEngine.SerializeField]
		private System.Int32 _EquipType;
		// 宝石类型
		[UnityEngine.SerializeField]
		private System.Int32 _StoneType;
		// 关卡等级
		[UnityEngine.SerializeField]
		private System.Int32 _Level;
		// 关卡类型
		[UnityEngine.SerializeField]
		private System.Int32 _LevelId;
		// 所需总数
		[UnityEngine.SerializeField]
		private System.Int32 _NeedNum;
		// 需要的星级
		[UnityEngine.SerializeField]
		private System.Int32 _Star;
		// 奖励
		[UnityEngine.SerializeField]
		private string _Reward;
		// 1路径
		[UnityEngine.SerializeField]
		private string _Reward1Path;
		// 1数量
		[UnityEngine.SerializeField]
		private System.Int32 _Reward1Num;
		// 2路径
		[UnityEngine.SerializeField]
		private string _Reward2Path;
		// 2数量
		[UnityEngine.SerializeField]
		private System.Int32 _Reward2Num;
		/// <summary>
		/// 任务Id
		/// </summary>
		public System.Int32 ID { get { return _ID; } }
		/// <summary>
		/// 任务类型
		/// </summary>
		public System.Int32 MissionType { get { return _MissionType; } }
		/// <summary>
		/// 任务描述
		/// </summary>
		public System.Int32 Desc { get { return _Desc; } }
		/// <summary>
		/// 枪械类型
		/// </summary>
		public System.Int32 Guntype { get { return _Guntype; } }
		/// <summary>
		/// 装备类型
		/// </summary>
		public System.Int32 EquipType { get { return _EquipType; } }
		/// <summary>
		/// 宝石类型
		/// </summary>
		public System.Int32 StoneType { get { return _StoneType; } }
		/// <summary>
		/// 关卡等级
		/// </summary>
		public System.Int32 Level { get { return _Level; } }
		/// <summary>
		/// 关卡类型
		/// </summary>
		public System.Int32 LevelId { get { return _LevelId; } }
		/// <summary>
		/// 所需总数
		/// </summary>
		public System.Int32 NeedNum { get { return _NeedNum; } }
		/// <summary>
		/// 需要的星级
		/// </summary>
		public System.Int32 Star { get { return _Star; } }
		/// <summary>
		/// 奖励
		/// </summary>
		public string Reward { get { return _Reward; } }
		/// <summary>
		/// 1路径
		/// </summary>
		public string Reward1Path { get { return _Reward1Path; } }
		/// <summary>
		/// 1数量
		/// </summary>
		public System.Int32 Reward1Num { get { return _Reward1Num; } }
		/// <summary>
		/// 2路径
		/// </summary>
		public string Reward2Path { get { return _Reward2Path; } }
		/// <summary>
		/// 2数量
		/// </summary>
		public System.Int32 Reward2Num { get { return _Reward2Num; } }
	}
}
