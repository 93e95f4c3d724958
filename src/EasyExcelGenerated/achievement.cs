using UnityEngine;
using System;
using EasyExcel;

namespace EasyExcelGenerated
{
	/// <summary>
	/// One achievement level: ID is 800000 + LevelType * 100 + Level (type 3 at level 2 is 800302).
	/// The player claims DimondNum diamonds once the type's counter reaches NextLevelNum. Name and
	/// Desc are language IDs.
	/// </summary>
	[Serializable]
	public class achievement : EERowData
	{
		[EELabelField("序号")]
        [EEKeyField()]
        [SerializeField]
        private int _ID;

		[EELabelField("等级")]
        [SerializeField]
        private int _Level;

		[EELabelField("成就类型")]
        [SerializeField]
        private int _LevelType;

		[EELabelField("名称")]
        [SerializeField]
        private int _Name;

		[EELabelField("达成数量")]
        [SerializeField]
        private int _NextLevelNum;

		[EELabelField("图标路径")]
        [SerializeField]
        private string _IconPath;

		[EELabelField("描述")]
        [SerializeField]
        private int _Desc;

		[EELabelField("钻石数量")]
        [SerializeField]
        private int _DimondNum;

		public int ID
        {
			get { return _ID; }
		}

		public int Level
        {
			get { return _Level; }
		}

		public int LevelType
        {
			get { return _LevelType; }
		}

		public int Name
        {
			get { return _Name; }
		}

		public int NextLevelNum
        {
			get { return _NextLevelNum; }
		}

		public string IconPath
        {
			get { return _IconPath; }
		}

		public int Desc
        {
			get { return _Desc; }
		}

		public int DimondNum
        {
			get { return _DimondNum; }
		}

	}
}
