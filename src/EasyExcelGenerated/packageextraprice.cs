namespace EasyExcelGenerated
{
	// 产品操作表
	[global::System.Serializable]
	public class packageextraprice : EasyExcel.EERowData
	{
		// id
		[EasyExcel.EEKeyFieldAttribute]
		[UnityEngine.SerializeField]
		private System.Int32 _ID;
		// 折现金币点击购买额外奖励
		[UnityEngine.SerializeField]
		private System.Int32 _coin;
		/// <summary>
		/// id
		/// </summary>
		public System.Int32 ID { get { return _ID; } }
		/// <summary>
		/// 折现金币点击购买额外奖励
		/// </summary>
		public System.Int32 coin { get { return _coin; } }
	}
}
