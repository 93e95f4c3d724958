/*
 * Holds one gun-table row: a key, a name and a color, two description columns, an unlock price and
 * three feature strings. Four part requirements follow, each a part ID with a required count. All
 * values are read-only through get-only properties over private Unity-serialized fields.
 */
using UnityEngine;
using System;
using System.Xml.Serialization;
using EasyExcel;

namespace EasyExcelGenerated
{
	[Serializable]
	public class gun : EERowData
	{
		[EELabelField("序号")]
        [EEKeyField()]
        [SerializeField]
        private int _ID;

		/// <summary>
		/// _Name is an int, so the name column gives a number rather than text.
		/// </summary>
		[EELabelField("名称")]
        [SerializeField]
        private int _Name;

		[EELabelField("颜色")]
        [SerializeField]
        private int _Color;

		/// <summary>
		/// _UpdateDesc and _Desc share the label "描述" but differ in type, string against int, so
		/// only the field name tells the two columns apart.
		/// </summary>
		[EELabelField("描述")]
        [SerializeField]
        private string _UpdateDesc;

		[EELabelField("解锁价格")]
        [SerializeField]
        private int _Coin;

		[EELabelField("描述")]
        [SerializeField]
        private int _Desc;

		[EELabelField("特征1")]
        [SerializeField]
        private string _Feature1;

		[EELabelField("特征2")]
        [SerializeField]
        private string _Feature2;

		[EELabelField("特征3")]
        [SerializeField]
        private string _Feature3;

		/// <summary>
		/// Parts come as four pairs, Part{N} and Part{N}Number; the class does not check that a
		/// count is set only where an ID is, so a zero ID with a count of 3 is returned as stored.
		/// </summary>
		[EELabelField("部件1")]
        [SerializeField]
        private int _Part1;

		[EELabelField("部件1需求数量")]
        [SerializeField]
        private int _Part1Number;

		[EELabelField("部件2")]
        [SerializeField]
        private int _Part2;

		[EELabelField("部件2需求数量")]
        [SerializeField]
        private int _Part2Number;

		[EELabelField("部件3")]
        [SerializeField]
        private int _Part3;

		[EELabelField("部件3需求数量")]
        [SerializeField]
        private int _Part3Number;

		[EELabelField("部件4")]
        [SerializeField]
        private int _Part4;

		[EELabelField("部件4需求数量")]
        [SerializeField]
        private int _Part4Number;

		public int ID
        {
			get { return _ID; }
		}

		public int Name
        {
			get { return _Name; }
		}

		public int Color
        {
			get { return _Color; }
		}

		public string UpdateDesc
        {
			get { return _UpdateDesc; }
		}

		public int Coin
        {
			get { return _Coin; }
		}

		public int Desc
        {
			get { return _Desc; }
		}

		public string Feature1
        {
			get { return _Feature1; }
		}

		public string Feature2
        {
			get { return _Feature2; }
		}

		public string Feature3
        {
			get { return _Feature3; }
		}

		public int Part1
        {
			get { return _Part1; }
		}

		public int Part1Number
        {
			get { return _Part1Number; }
		}

		public int Part2
        {
			get { return _Part2; }
		}

		public int Part2Number
        {
			get { return _Part2Number; }
		}

		public int Part3
        {
			get { return _Part3; }
		}

		public int Part3Number
        {
			get { return _Part3Number; }
		}

		public int Part4
        {
			get { return _Part4; }
		}

		public int Part4Number
        {
			get { return _Part4Number; }
		}

	}
}
