/*
 * One row of the stone sheet, a flat record whose private fields Unity serializes and whose public
 * getters expose them read-only. The integer _ID carries the key-field attribute. Name and Desc
 * are integers rather than text, while the two path columns are strings. The class holds no
 * setters or logic, so every value comes from the serialized data.
 */
namespace EasyExcelGenerated
{
	[global::System.Serializable]
	public class Stone : EasyExcel.EERowData
	{
		// id
		[EasyExcel.EEKeyFieldAttribute]
		[UnityEngine.SerializeField]
		private System.Int32 _ID;
		// 名称
		[UnityEngine.SerializeField]
		private System.Int32 _Name;
		// 类型
		[UnityEngine.SerializeField]
		private System.Int32 _StoneType;
		/// <summary>
		/// Gun type, attribute type, star and skill id are plain integers; nothing here checks
		/// their ranges or links them to other sheets.
		/// </summary>
		[UnityEngine.SerializeField]
		private System.Int32 _GunType;
		[UnityEngine.SerializeField]
		private System.Int32 _AttributeType;
		[UnityEngine.SerializeField]
		private System.Int32 _Star;
		[UnityEngine.SerializeField]
		private System.Int32 _SkillId;
		[UnityEngine.SerializeField]
		private string _IconPath;
		[UnityEngine.SerializeField]
		private string _CellIncoPath;
		// 描述
		[UnityEngine.SerializeField]
		private System.Int32 _Desc;
		/// <summary>
		/// Five float parameters, for the condition, the rate and three effects; this class only
		/// stores and returns them.
		/// </summary>
		[UnityEngine.SerializeField]
		private System.Single _param_condition;
		[UnityEngine.SerializeField]
		private System.Single _param_rate;
		[UnityEngine.SerializeField]
		private System.Single _param_effect1;
		[UnityEngine.SerializeField]
		private System.Single _param_effect2;
		[UnityEngine.SerializeField]
		private System.Single _param_effect3;
		// 普通升星经验
		[UnityEngine.SerializeField]
		private System.Int32 _AddStarNumber;
		// 分解返回材料
		[UnityEngine.SerializeField]
		private System.Int32 _DecomposeNumber;
		// 增加百分比权值
		[UnityEngine.SerializeField]
		private System.Single _AttributeNumberDown1;
		/// <summary>
		/// Pairs with AttributeNumberDown1; nothing in this class keeps Down at or below Up.
		/// </summary>
		[UnityEngine.SerializeField]
		private System.Single _AttributeNumberUp1;
		/// <summary>
		/// id
		/// </summary>
		public System.Int32 ID { get { return _ID; } }
		/// <summary>
		/// 名称
		/// </summary>
		public System.Int32 Name { get { return _Name; } }
		/// <summary>
		/// 类型
		/// </summary>
		public System.Int32 StoneType { get { return _StoneType; } }
		public System.Int32 GunType { get { return _GunType; } }
		public System.Int32 AttributeType { get { return _AttributeType; } }
		public System.Int32 Star { get { return _Star; } }
		public System.Int32 SkillId { get { return _SkillId; } }
		public string IconPath { get { return _IconPath; } }
		public string CellIncoPath { get { return _CellIncoPath; } }
		/// <summary>
		/// 描述
		/// </summary>
		public System.Int32 Desc { get { return _Desc; } }
		/// <summary>
		/// These getters map one to one onto the five float parameter fields.
		/// </summary>
		public System.Single param_condition { get { return _param_condition; } }
		public System.Single param_rate { get { return _param_rate; } }
		public System.Single param_effect1 { get { return _param_effect1; } }
		public System.Single param_effect2 { get { return _param_effect2; } }
		public System.Single param_effect3 { get { return _param_effect3; } }
		/// <summary>
		/// 普通升星经验
		/// </summary>
		public System.Int32 AddStarNumber { get { return _AddStarNumber; } }
		/// <summary>
		/// 分解返回材料
		/// </summary>
		public System.Int32 DecomposeNumber { get { return _DecomposeNumber; } }
		/// <summary>
		/// 增加百分比权值
		/// </summary>
		public System.Single AttributeNumberDown1 { get { return _AttributeNumberDown1; } }
		public System.Single AttributeNumberUp1 { get { return _AttributeNumberUp1; } }
	}
}
