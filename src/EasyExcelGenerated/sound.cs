/*
 * One row of the audio sheet, stored as private fields that Unity serializes and exposed through
 * read-only getters. The integer ID is marked as the key field, and Loop is stored as an integer
 * rather than a bool.
 */
namespace EasyExcelGenerated
{
	// 音频表
	[global::System.Serializable]
	public class sound : EasyExcel.EERowData
	{
		// 音效ID
		[EasyExcel.EEKeyFieldAttribute]
		[UnityEngine.SerializeField]
		private System.Int32 _ID;
		// 音效名称
		[UnityEngine.SerializeField]
		private string _Name;
		// 音效描述
		[UnityEngine.SerializeField]
		private string _Desc;
		// 音频路径
		[UnityEngine.SerializeField]
		private System.Int32 _PathId;
		// 是否循环播放
		[UnityEngine.SerializeField]
		private System.Int32 _Loop;
		/// <summary>
		/// This float column has no sheet comment; it is serialized like the others and read
		/// through pitch.
		/// </summary>
		[UnityEngine.SerializeField]
		private System.Single _pitch;
		[UnityEngine.SerializeField]
		private System.Single _volume;
		/// <summary>
		/// 音效ID
		/// </summary>
		public System.Int32 ID { get { return _ID; } }
		/// <summary>
		/// 音效名称
		/// </summary>
		public string Name { get { return _Name; } }
		/// <summary>
		/// 音效描述
		/// </summary>
		public string Desc { get { return _Desc; } }
		/// <summary>
		/// 音频路径
		/// </summary>
		public System.Int32 PathId { get { return _PathId; } }
		/// <summary>
		/// 是否循环播放
		/// </summary>
		public System.Int32 Loop { get { return _Loop; } }
		/// <summary>
		/// Both getters return their backing floats unchanged, and the class has no setters.
		/// </summary>
		public System.Single pitch { get { return _pitch; } }
		public System.Single volume { get { return _volume; } }
	}
}
