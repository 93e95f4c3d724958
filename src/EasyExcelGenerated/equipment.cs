/*
 * Holds one equipment-table row: a key, quality, type, level, name, description and icon path.
 * These are followed by three base attribute slots and eight expand attribute slots, each a type
 * ID with a lower and an upper float bound, and the row ends with two sell-back prices. Fields are
 * private and Unity-serialized with get-only properties, so callers cannot change a loaded row.
 * BaseCount and ExpandCount sit beside the slots, but nothing in the class links them, so a caller
 * reading the slots decides for itself how many to use.
 */
using UnityEngine;
using System;
using System.Xml.Serialization;
using EasyExcel;

namespace EasyExcelGenerated
{
	[Serializable]
	public class equipment : EERowData
	{
		/// <summary>
		/// _ID carries EEKeyField and is the row's key column.
		/// </summary>
		[EELabelField("序号")]
        [EEKeyField()]
        [SerializeField]
        private int _ID;

		[EELabelField("品质")]
        [SerializeField]
        private int _Quality;

		/// <summary>
		/// _type is the one field in lower case, and its property keeps that case, so callers write
		/// row.type.
		/// </summary>
		[EELabelField("类型")]
        [SerializeField]
        private int _type;

		[EELabelField("等级")]
        [SerializeField]
        private int _Level;

		/// <summary>
		/// _Name is an int while _Desc and _IconPath are strings, so the name column yields a
		/// number rather than text.
		/// </summary>
		[EELabelField("名称")]
        [SerializeField]
        private int _Name;

		[EELabelField("描述")]
        [SerializeField]
        private string _Desc;

		[EELabelField("图标路径")]
        [SerializeField]
        private string _IconPath;

		/// <summary>
		/// _BaseCount is a plain int that is not clamped to the three base slots; a value of 4 is
		/// still returned as 4, and there is no fourth base slot to read.
		/// </summary>
		[EELabelField("基础属性个数")]
        [SerializeField]
        private int _BaseCount;

		/// <summary>
		/// Base slot N is AttributeType{N} plus the floats AttributeNumberDown{N} and
		/// AttributeNumberUp{N}; nothing ensures Down is no greater than Up, so Down 10 with Up 5
		/// is returned unchanged.
		/// </summary>
		[EELabelField("属性1")]
        [SerializeField]
        private int _AttributeType1;

		[EELabelField("属性1下限值")]
        [SerializeField]
        private float _AttributeNumberDown1;

		[EELabelField("属性1上限值")]
        [SerializeField]
        private float _AttributeNumberUp1;

		[EELabelField("属性2")]
        [SerializeField]
        private int _AttributeType2;

		[EELabelField("属性2下限值")]
        [SerializeField]
        private float _AttributeNumberDown2;

		[EELabelField("属性2上限值")]
        [SerializeField]
        private float _AttributeNumberUp2;

		[EELabelField("属性3")]
        [SerializeField]
        private int _AttributeType3;

		[EELabelField("属性3下限值")]
        [SerializeField]
        private float _AttributeNumberDown3;

		[EELabelField("属性3上限值")]
        [SerializeField]
        private float _AttributeNumberUp3;

		/// <summary>
		/// _ExpandCount is likewise independent of the eight expand slots and is not limited to 8.
		/// </summary>
		[EELabelField("扩展属性个数")]
        [SerializeField]
        private int _ExpandCount;

		/// <summary>
		/// Expand slot N is ExpandType{N}, ExpandAttributeDown{N} and ExpandAttributeUp{N}; their
		/// labels use "下线值" and "上线值", which are not the same strings as the base slots' "下限值" and
		/// "上限值".
		/// </summary>
		[EELabelField("扩展属性类型1")]
        [SerializeField]
        private int _ExpandType1;

		[EELabelField("扩展属性下线值1")]
        [SerializeField]
        private float _ExpandAttributeDown1;

		[EELabelField("扩展属性上线值1")]
        [SerializeField]
        private float _ExpandAttributeUp1;

		[EELabelField("扩展属性类型2")]
        [SerializeField]
        private int _ExpandType2;

		[EELabelField("扩展属性下线值2")]
        [SerializeField]
        private float _ExpandAttributeDown2;

		[EELabelField("扩展属性上线值2")]
        [SerializeField]
        private float _ExpandAttributeUp2;

		[EELabelField("扩展属性类型3")]
        [SerializeField]
        private int _ExpandType3;

		[EELabelField("扩展属性下线值3")]
        [SerializeField]
        private float _ExpandAttributeDown3;

		[EELabelField("扩展属性上线值3")]
        [SerializeField]
        private float _ExpandAttributeUp3;

		[EELabelField("扩展属性类型4")]
        [SerializeField]
        private int _ExpandType4;

		[EELabelField("扩展属性下线值4")]
        [SerializeField]
        private float _ExpandAttributeDown4;

		[EELabelField("扩展属性上线值4")]
        [SerializeField]
        private float _ExpandAttributeUp4;

		[EELabelField("扩展属性类型5")]
        [SerializeField]
        private int _ExpandType5;

		[EELabelField("扩展属性下线值5")]
        [SerializeField]
        private float _ExpandAttributeDown5;

		[EELabelField("扩展属性上线值5")]
        [SerializeField]
        private float _ExpandAttributeUp5;

		[EELabelField("扩展属性类型6")]
        [SerializeField]
        private int _ExpandType6;

		[EELabelField("扩展属性下线值6")]
        [SerializeField]
        private float _ExpandAttributeDown6;

		[EELabelField("扩展属性上线值6")]
        [SerializeField]
        private float _ExpandAttributeUp6;

		[EELabelField("扩展属性类型7")]
        [SerializeField]
        private int _ExpandType7;

		[EELabelField("扩展属性下线值7")]
        [SerializeField]
        private float _ExpandAttributeDown7;

		[EELabelField("扩展属性上线值7")]
        [SerializeField]
        private float _ExpandAttributeUp7;

		[EELabelField("扩展属性类型8")]
        [SerializeField]
        private int _ExpandType8;

		[EELabelField("扩展属性下线值8")]
        [SerializeField]
        private float _ExpandAttributeDown8;

		[EELabelField("扩展属性上线值8")]
        [SerializeField]
        private float _ExpandAttributeUp8;

		/// <summary>
		/// _Coin and _CoinUp are two separate int prices; the class does not derive one from the
		/// other.
		/// </summary>
		[EELabelField("回收价格")]
        [SerializeField]
        private int _Coin;

		[EELabelField("强化回收价格")]
        [SerializeField]
        private int _CoinUp;

		/// <summary>
		/// Every property below is a getter over one field above; the class has no setters and no
		/// computed values.
		/// </summary>
		public int ID
        {
			get { return _ID; }
		}

		public int Quality
        {
			get { return _Quality; }
		}

		public int type
        {
			get { return _type; }
		}

		public int Level
        {
			get { return _Level; }
		}

		public int Name
        {
			get { return _Name; }
		}

		public string Desc
        {
			get { return _Desc; }
		}

		public string IconPath
        {
			get { return _IconPath; }
		}

		public int BaseCount
        {
			get { return _BaseCount; }
		}

		public int AttributeType1
        {
			get { return _AttributeType1; }
		}

		public float AttributeNumberDown1
        {
			get { return _AttributeNumberDown1; }
		}

		public float AttributeNumberUp1
        {
			get { return _AttributeNumberUp1; }
		}

		public int AttributeType2
        {
			get { return _AttributeType2; }
		}

		public float AttributeNumberDown2
        {
			get { return _AttributeNumberDown2; }
		}

		public float AttributeNumberUp2
        {
			get { return _AttributeNumberUp2; }
		}

		public int AttributeType3
        {
			get { return _AttributeType3; }
		}

		public float AttributeNumberDown3
        {
			get { return _AttributeNumberDown3; }
		}

		public float AttributeNumberUp3
        {
			get { return _AttributeNumberUp3; }
		}

		public int ExpandCount
        {
			get { return _ExpandCount; }
		}

		/// <summary>
		/// The expand properties come in triples per slot, from ExpandType1 through
		/// ExpandAttributeUp8, in the same order as the fields.
		/// </summary>
		public int ExpandType1
        {
			get { return _ExpandType1; }
		}

		public float ExpandAttributeDown1
        {
			get { return _ExpandAttributeDown1; }
		}

		public float ExpandAttributeUp1
        {
			get { return _ExpandAttributeUp1; }
		}

		public int ExpandType2
        {
			get { return _ExpandType2; }
		}

		public float ExpandAttributeDown2
        {
			get { return _ExpandAttributeDown2; }
		}

		public float ExpandAttributeUp2
        {
			get { return _ExpandAttributeUp2; }
		}

		public int ExpandType3
        {
			get { return _ExpandType3; }
		}

		public float ExpandAttributeDown3
        {
			get { return _ExpandAttributeDown3; }
		}

		public float ExpandAttributeUp3
        {
			get { return _ExpandAttributeUp3; }
		}

		public int ExpandType4
        {
			get { return _ExpandType4; }
		}

		public float ExpandAttributeDown4
        {
			get { return _ExpandAttributeDown4; }
		}

		public float ExpandAttributeUp4
        {
			get { return _ExpandAttributeUp4; }
		}

		public int ExpandType5
        {
			get { return _ExpandType5; }
		}

		public float ExpandAttributeDown5
        {
			get { return _ExpandAttributeDown5; }
		}

		public float ExpandAttributeUp5
        {
			get { return _ExpandAttributeUp5; }
		}

		public int ExpandType6
        {
			get { return _ExpandType6; }
		}

		public float ExpandAttributeDown6
        {
			get { return _ExpandAttributeDown6; }
		}

		public float ExpandAttributeUp6
        {
			get { return _ExpandAttributeUp6; }
		}

		public int ExpandType7
        {
			get { return _ExpandType7; }
		}

		public float ExpandAttributeDown7
        {
			get { return _ExpandAttributeDown7; }
		}

		public float ExpandAttributeUp7
        {
			get { return _ExpandAttributeUp7; }
		}

		public int ExpandType8
        {
			get { return _ExpandType8; }
		}

		public float ExpandAttributeDown8
        {
			get { return _ExpandAttributeDown8; }
		}

		public float ExpandAttributeUp8
        {
			get { return _ExpandAttributeUp8; }
		}

		/// <summary>
		/// Coin and CoinUp close the row; both are ints, so a fractional price cannot be stored.
		/// </summary>
		public int Coin
        {
			get { return _Coin; }
		}

		public int CoinUp
        {
			get { return _CoinUp; }
		}

	}
}
