/*
 * Holds one reward-table row as read-only data. The row has a key, then a junior-part share with a
 * multiplier range. Six prize slots follow, each with a share, a part ID and a count range, and
 * the row ends with coin and diamond shares that have their own ranges. Each value lives in a
 * private Unity-serialized field behind a get-only property, so nothing in the class changes a
 * loaded row. The class makes no random draw and checks no range; callers read the Rate, Min and
 * Max values and do any picking themselves.
 */
using UnityEngine;
using System;
using System.Xml.Serialization;
using EasyExcel;

namespace EasyExcelGenerated
{
	/// <summary>
	/// [Serializable] on the class and [SerializeField] on each private field let Unity store and
	/// restore the values even though the class has no setters; deriving from EERowData makes it an
	/// EasyExcel row type.
	/// </summary>
	[Serializable]
	public class adboxreward : EERowData
	{
		/// <summary>
		/// _ID is the only field marked EEKeyField, so it is the column the row is keyed by; the
		/// class itself does nothing if two rows share an ID.
		/// </summary>
		[EELabelField("序号")]
        [EEKeyField()]
        [SerializeField]
        private int _ID;

		/// <summary>
		/// Every Rate field (junior part, six prizes, coin, diamond) is a plain float; the class
		/// does not require them to sum to any total or lie in any range, so their scale is
		/// whatever the sheet holds.
		/// </summary>
		[EELabelField("配件碎片比例")]
        [SerializeField]
        private float _JuniorPartRate;

		/// <summary>
		/// Each Min and Max pair is stored as two independent ints with nothing that swaps or
		/// validates them, so a row with Min 5 and Max 3 reaches callers exactly as 5 and 3.
		/// </summary>
		[EELabelField("配件碎片最低倍率")]
        [SerializeField]
        private int _JuniorPartMultipleMin;

		[EELabelField("配件碎片最高倍率")]
        [SerializeField]
        private int _JuniorPartMultipleMax;

		/// <summary>
		/// Prize slot N repeats the same four columns in the same order: Part{N}Rate, Part{N}Id,
		/// Part{N}NumMin and Part{N}NumMax, for N from 1 to 6.
		/// </summary>
		[EELabelField("奖品1")]
        [SerializeField]
        private float _Part1Rate;

		/// <summary>
		/// The label "零件ID" is reused by the ID column of every prize slot.
		/// </summary>
		[EELabelField("零件ID")]
        [SerializeField]
        private int _Part1Id;

		/// <summary>
		/// The minimum and maximum count columns both carry the label "点数", here and in every later
		/// slot, so only the field names tell the two apart.
		/// </summary>
		[EELabelField("点数")]
        [SerializeField]
        private int _Part1NumMin;

		[EELabelField("点数")]
        [SerializeField]
        private int _Part1NumMax;

		[EELabelField("奖品2")]
        [SerializeField]
        private float _Part2Rate;

		[EELabelField("零件ID")]
        [SerializeField]
        private int _Part2Id;

		[EELabelField("点数")]
        [SerializeField]
        private int _Part2NumMin;

		[EELabelField("点数")]
        [SerializeField]
        private int _Part2NumMax;

		[EELabelField("奖品3")]
        [SerializeField]
        private float _Part3Rate;

		[EELabelField("零件ID")]
        [SerializeField]
        private int _Part3Id;

		[EELabelField("点数")]
        [SerializeField]
        private int _Part3NumMin;

		[EELabelField("点数")]
        [SerializeField]
        private int _Part3NumMax;

		[EELabelField("奖品4")]
        [SerializeField]
        private float _Part4Rate;

		[EELabelField("零件ID")]
        [SerializeField]
        private int _Part4Id;

		[EELabelField("点数")]
        [SerializeField]
        private int _Part4NumMin;

		[EELabelField("点数")]
        [SerializeField]
        private int _Part4NumMax;

		[EELabelField("奖品5")]
        [SerializeField]
        private float _Part5Rate;

		[EELabelField("零件ID")]
        [SerializeField]
        private int _Part5Id;

		[EELabelField("点数")]
        [SerializeField]
        private int _Part5NumMin;

		[EELabelField("点数")]
        [SerializeField]
        private int _Part5NumMax;

		[EELabelField("奖品6")]
        [SerializeField]
        private float _Part6Rate;

		[EELabelField("零件ID")]
        [SerializeField]
        private int _Part6Id;

		[EELabelField("点数")]
        [SerializeField]
        private int _Part6NumMin;

		[EELabelField("点数")]
        [SerializeField]
        private int _Part6NumMax;

		/// <summary>
		/// The coin multiplier range follows the same pattern as the junior-part range: a float
		/// share plus separate int minimum and maximum.
		/// </summary>
		[EELabelField("金币比例")]
        [SerializeField]
        private float _CoinRate;

		[EELabelField("金币最低倍率")]
        [SerializeField]
        private int _CoinMultipleMin;

		[EELabelField("金币最高倍率")]
        [SerializeField]
        private int _CoinMultipleMax;

		[EELabelField("钻石比例")]
        [SerializeField]
        private float _DimondRate;

		/// <summary>
		/// Both diamond count columns share the label "钻石点数"; the field names separate the minimum
		/// from the maximum.
		/// </summary>
		[EELabelField("钻石点数")]
        [SerializeField]
        private int _DimondNumMin;

		[EELabelField("钻石点数")]
        [SerializeField]
        private int _DimondNumMax;

		/// <summary>
		/// Each property only returns its backing field, with no defaulting or conversion; a
		/// numeric field that was never filled keeps its C# default of 0.
		/// </summary>
		public int ID
        {
			get { return _ID; }
		}

		public float JuniorPartRate
        {
			get { return _JuniorPartRate; }
		}

		public int JuniorPartMultipleMin
        {
			get { return _JuniorPartMultipleMin; }
		}

		public int JuniorPartMultipleMax
        {
			get { return _JuniorPartMultipleMax; }
		}

		public float Part1Rate
        {
			get { return _Part1Rate; }
		}

		public int Part1Id
        {
			get { return _Part1Id; }
		}

		public int Part1NumMin
        {
			get { return _Part1NumMin; }
		}

		public int Part1NumMax
        {
			get { return _Part1NumMax; }
		}

		public float Part2Rate
        {
			get { return _Part2Rate; }
		}

		public int Part2Id
        {
			get { return _Part2Id; }
		}

		public int Part2NumMin
        {
			get { return _Part2NumMin; }
		}

		public int Part2NumMax
        {
			get { return _Part2NumMax; }
		}

		public float Part3Rate
        {
			get { return _Part3Rate; }
		}

		public int Part3Id
        {
			get { return _Part3Id; }
		}

		public int Part3NumMin
        {
			get { return _Part3NumMin; }
		}

		public int Part3NumMax
        {
			get { return _Part3NumMax; }
		}

		public float Part4Rate
        {
			get { return _Part4Rate; }
		}

		public int Part4Id
        {
			get { return _Part4Id; }
		}

		public int Part4NumMin
        {
			get { return _Part4NumMin; }
		}

		public int Part4NumMax
        {
			get { return _Part4NumMax; }
		}

		public float Part5Rate
        {
			get { return _Part5Rate; }
		}

		public int Part5Id
        {
			get { return _Part5Id; }
		}

		public int Part5NumMin
        {
			get { return _Part5NumMin; }
		}

		public int Part5NumMax
        {
			get { return _Part5NumMax; }
		}

		public float Part6Rate
        {
			get { return _Part6Rate; }
		}

		public int Part6Id
        {
			get { return _Part6Id; }
		}

		public int Part6NumMin
        {
			get { return _Part6NumMin; }
		}

		public int Part6NumMax
        {
			get { return _Part6NumMax; }
		}

		public float CoinRate
        {
			get { return _CoinRate; }
		}

		public int CoinMultipleMin
        {
			get { return _CoinMultipleMin; }
		}

		public int CoinMultipleMax
        {
			get { return _CoinMultipleMax; }
		}

		public float DimondRate
        {
			get { return _DimondRate; }
		}

		public int DimondNumMin
        {
			get { return _DimondNumMin; }
		}

		/// <summary>
		/// DimondNumMax is paired with DimondNumMin and ends the row, so the diamond range reaches
		/// callers as two separately read ints.
		/// </summary>
		public int DimondNumMax
        {
			get { return _DimondNumMax; }
		}

	}
}
