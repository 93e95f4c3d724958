namespace EasyExcelGenerated
{
	// 角色表
	[global::System.Serializable]
	public class roleinfo : EasyExcel.EERowData
	{
		// id
		[EasyExcel.EEKeyFieldAttribute]
		[UnityEngine.SerializeField]
		private System.Int32 _ID;
		// name
		[UnityEngine.SerializeField]
		private System.Int32 _Name;
		// 解锁关卡列表
		[UnityEngine.SerializeField]
		private string _UnlockLevel;
		// desc
		[UnityEngine.SerializeField]
		private System.Int32 _Desc;
		// 基础生命值
		[UnityEngine.SerializeField]
		private System.Single _BaseHp;
		// 基础护盾值
		[UnityEngine.SerializeField]
		private System.Single _BaseSaveCover;
		// 基础防御
		[UnityEngine.SerializeField]
		private System.Single _Defense;
		// 基础攻击力
		[UnityEngine.SerializeField]
		private System.Single _Attack;
		// 基础暴击率
		[UnityEngine.SerializeField]
		private System.Single _Critical;
		// 基础暴伤
		[UnityEngine.SerializeField]
		private System.Single _CriticalDamage;
		// 初始装弹速度
		[UnityEngine.SerializeField]
		private System.Single _Reload;
		// 满点升级加成
		[UnityEngine.SerializeField]
		private System.Single _HpPercent;
		/// <summary>
		/// Shield bonus. It is a float like HpPercent, so the sheet cell can hold a fraction.
		/// </summary>
		[UnityEngine.SerializeField]
		private System.Single _SaveCoverPercent;
		/// <summary>
		/// Recovery bonus, a float like the other percent fields.
		/// </summary>
		[UnityEngine.SerializeField]
		private System.Single _RecoveryPercent;
		/// <summary>
		/// id
		/// </summary>
		public System.Int32 ID { get { return _ID; } }
		/// <summary>
		/// name
		/// </summary>
		public System.Int32 Name { get { return _Name; } }
		/// <summary>
		/// 解锁关卡列表
		/// </summary>
		public string UnlockLevel { get { return _UnlockLevel; } }
		/// <summary>
		/// desc
		/// </summary>
		public System.Int32 Desc { get { return _Desc; } }
		/// <summary>
		/// 基础生命值
		/// </summary>
		public System.Single BaseHp { get { return _BaseHp; } }
		/// <summary>
		/// 基础护盾值
		/// </summary>
		public System.Single BaseSaveCover { get { return _BaseSaveCover; } }
		/// <summary>
		/// 基础防御
		/// </summary>
		public System.Single Defense { get { return _Defense; } }
		/// <summary>
		/// 基础攻击力
		/// </summary>
		public System.Single Attack { get { return _Attack; } }
		/// <summary>
		/// 基础暴击率
		/// </summary>
		public System.Single Critical { get { return _Critical; } }
		/// <summary>
		/// 基础暴伤
		/// </summary>
		public System.Single CriticalDamage { get { return _CriticalDamage; } }
		/// <summary>
		/// 初始装弹速度
		/// </summary>
		public System.Single Reload { get { return _Reload; } }
		/// <summary>
		/// 满点升级加成
		/// </summary>
		public System.Single HpPercent { get { return _HpPercent; } }
		/// <summary>
		/// Read-only view of the serialized shield bonus. Renaming the backing field would drop
		/// values already stored in the asset, since Unity matches serialized data by field name.
		/// </summary>
		public System.Single SaveCoverPercent { get { return _SaveCoverPercent; } }
		/// <summary>
		/// Read-only view of the serialized recovery bonus; the same naming rule applies.
		/// </summary>
		public System.Single RecoveryPercent { get { return _RecoveryPercent; } }
	}
}
