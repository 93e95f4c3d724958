namespace EasyExcelGenerated
{
	// 关卡Group配置
	[global::System.Serializable]
	public class levelgroup : EasyExcel.EERowData
	{
		// id
		[EasyExcel.EEKeyFieldAttribute]
		[UnityEngine.SerializeField]
		private System.Int32 _ID;
		// 名称
		[UnityEngine.SerializeField]
		private string _Name;
		// 关卡数量
		[UnityEngine.SerializeField]
		private System.Int32 _LevelNumber;
		// 关卡内技能数量
		[UnityEngine.SerializeField]
		private System.Int32 _SkillNumber;
		// 长
		[UnityEngine.SerializeField]
		private System.Int32 _Width;
		// 宽
		[UnityEngine.SerializeField]
		private System.Int32 _Height;
		// 开门概率
		[UnityEngine.SerializeField]
		private System.Single _OpenDoorRate;
		// 怪物列表前缀
		[UnityEngine.SerializeField]
		private string _EnemyPathPrefix;
		// 敌人 Id段
		[UnityEngine.SerializeField]
		private System.Int32 _EnemyStartId;
		// 敌人 Id段
		[UnityEngine.SerializeField]
		private System.Int32 _EnemyEndId;
		/// <summary>
		/// id
		/// </summary>
		public System.Int32 ID { get { return _ID; } }
		/// <summary>
		/// 名称
		/// </summary>
		public string Name { get { return _Name; } }
		/// <summary>
		/// 关卡数量
		/// </summary>
		public System.Int32 LevelNumber { get { return _LevelNumber; } }
		/// <summary>
		/// 关卡内技能数量
		/// </summary>
		public System.Int32 SkillNumber { get { return _SkillNumber; } }
		/// <summary>
		/// 长
		/// </summary>
		public System.Int32 Width { get { return _Width; } }
		/// <summary>
		/// 宽
		/// </summary>
		public System.Int32 Height { get { return _Height; } }
		/// <summary>
		/// 开门概率
		/// </summary>
		public System.Single OpenDoorRate { get { return _OpenDoorRate; } }
		/// <summary>
		/// 怪物列表前缀
		/// </summary>
		public string EnemyPathPrefix { get { return _EnemyPathPrefix; } }
		/// <summary>
		/// 敌人 Id段
		/// </summary>
		public System.Int32 EnemyStartId { get { return _EnemyStartId; } }
		/// <summary>
		/// 敌人 Id段
		/// </summary>
		public System.Int32 EnemyEndId { get { return _EnemyEndId; } }
	}
}
