/*
 * Holds one row of a second gun-level table with exactly the same layout as gunlevel. The row has
 * a key, star stage and level, prefab and icon paths, and gold costs for level-up and star-up.
 * Level-up part counts, star-up part ID/count pairs, reload and double-shot values and feature
 * columns follow. Values sit in private Unity-serialized fields behind get-only properties, and
 * the class neither computes nor checks anything.
 */
using UnityEngine;
using System;
using System.Xml.Serialization;
using EasyExcel;

namespace EasyExcelGenerated
{
	[Serializable]
	public class gunlevel1 : EERowData
	{
		/// <summary>
		/// _ID is the only EEKeyField column; Star and Level are plain ints with no uniqueness or
		/// ordering enforced by the class.
		/// </summary>
		[EELabelField("序号")]
        [EEKeyField()]
        [SerializeField]
        private int _ID;

		[EELabelField("星级阶段")]
        [SerializeField]
        private int _Star;

		[EELabelField("等级")]
        [SerializeField]
        private int _Level;

		[EELabelField("枪械预制体")]
        [SerializeField]
        private string _GunPrefab;

		[EELabelField("枪械图标")]
        [SerializeField]
        private string _GunUIImgPath;

		/// <summary>
		/// Both gold cost columns carry the label "金币消耗", so _UpdateGold and _AddStarGold are told
		/// apart only by field name.
		/// </summary>
		[EELabelField("金币消耗")]
        [SerializeField]
        private int _UpdateGold;

		[EELabelField("金币消耗")]
        [SerializeField]
        private int _AddStarGold;

		/// <summary>
		/// UpdatePartNumber1 to UpdatePartNumber3 are bare counts with no part ID stored beside
		/// them; the same "部件N数量" labels reappear on the star-up counts.
		/// </summary>
		[EELabelField("部件1数量")]
        [SerializeField]
        private int _UpdatePartNumber1;

		[EELabelField("部件2数量")]
        [SerializeField]
        private int _UpdatePartNumber2;

		[EELabelField("部件3数量")]
        [SerializeField]
        private int _UpdatePartNumber3;

		/// <summary>
		/// The four star-up pairs store an ID in AddStarPart{N} and a count in
		/// AddStarPart{N}Number; a zero ID with a nonzero count is returned as stored.
		/// </summary>
		[EELabelField("部件1ID")]
        [SerializeField]
        private int _AddStarPart1;

		[EELabelField("部件1数量")]
        [SerializeField]
        private int _AddStarPart1Number;

		[EELabelField("部件2ID")]
        [SerializeField]
        private int _AddStarPart2;

		[EELabelField("部件2数量")]
        [SerializeField]
        private int _AddStarPart2Number;

		[EELabelField("部件3ID")]
        [SerializeField]
        private int _AddStarPart3;

		[EELabelField("部件3数量")]
        [SerializeField]
        private int _AddStarPart3Number;

		[EELabelField("部件4ID")]
        [SerializeField]
        private int _AddStarPart4;

		[EELabelField("部件4数量")]
        [SerializeField]
        private int _AddStarPart4Number;

		/// <summary>
		/// The three load-time floats are kept side by side without any derived value, so a caller
		/// combining base time and gun rate computes that itself.
		/// </summary>
		[EELabelField("基础上弹速度")]
        [SerializeField]
        private float _BaseLoadTime;

		[EELabelField("枪上弹速度分值")]
        [SerializeField]
        private float _LoadTimeGunRate;

		[EELabelField("上弹时间")]
        [SerializeField]
        private float _ReLoadTime;

		[EELabelField("二连发几率")]
        [SerializeField]
        private float _DobbleAttackRate;

		/// <summary>
		/// _DobbleAttackNumber is stored as a float, not an int, so a whole-number count must be
		/// converted by the caller.
		/// </summary>
		[EELabelField("二连发数量")]
        [SerializeField]
        private float _DobbleAttackNumber;

		/// <summary>
		/// _Desc1 holds a string, but _Desc3, _Desc4 and _Desc5 hold ints; each has a float Number
		/// column right after it.
		/// </summary>
		[EELabelField("特征1")]
        [SerializeField]
        private string _Desc1;

		[EELabelField("特征1数值")]
        [SerializeField]
        private float _Desc1Number;

		[EELabelField("特征3")]
        [SerializeField]
        private int _Desc3;

		[EELabelField("特征3数值")]
        [SerializeField]
        private float _Desc3Number;

		[EELabelField("特征4")]
        [SerializeField]
        private int _Desc4;

		[EELabelField("特征4数值")]
        [SerializeField]
        private float _Desc4Number;

		[EELabelField("特征5")]
        [SerializeField]
        private int _Desc5;

		[EELabelField("特征5数值")]
        [SerializeField]
        private float _Desc5Number;

		public int ID
        {
			get { return _ID; }
		}

		public int Star
        {
			get { return _Star; }
		}

		public int Level
        {
			get { return _Level; }
		}

		public string GunPrefab
        {
			get { return _GunPrefab; }
		}

		public string GunUIImgPath
        {
			get { return _GunUIImgPath; }
		}

		public int UpdateGold
        {
			get { return _UpdateGold; }
		}

		public int AddStarGold
        {
			get { return _AddStarGold; }
		}

		public int UpdatePartNumber1
        {
			get { return _UpdatePartNumber1; }
		}

		public int UpdatePartNumber2
        {
			get { return _UpdatePartNumber2; }
		}

		public int UpdatePartNumber3
        {
			get { return _UpdatePartNumber3; }
		}

		public int AddStarPart1
        {
			get { return _AddStarPart1; }
		}

		public int AddStarPart1Number
        {
			get { return _AddStarPart1Number; }
		}

		public int AddStarPart2
        {
			get { return _AddStarPart2; }
		}

		public int AddStarPart2Number
        {
			get { return _AddStarPart2Number; }
		}

		public int AddStarPart3
        {
			get { return _AddStarPart3; }
		}

		public int AddStarPart3Number
        {
			get { return _AddStarPart3Number; }
		}

		public int AddStarPart4
        {
			get { return _AddStarPart4; }
		}

		public int AddStarPart4Number
        {
			get { return _AddStarPart4Number; }
		}

		public float BaseLoadTime
        {
			get { return _BaseLoadTime; }
		}

		public float LoadTimeGunRate
        {
			get { return _LoadTimeGunRate; }
		}

		public float ReLoadTime
        {
			get { return _ReLoadTime; }
		}

		public float DobbleAttackRate
        {
			get { return _DobbleAttackRate; }
		}

		public float DobbleAttackNumber
        {
			get { return _DobbleAttackNumber; }
		}

		public string Desc1
        {
			get { return _Desc1; }
		}

		public float Desc1Number
        {
			get { return _Desc1Number; }
		}

		public int Desc3
        {
			get { return _Desc3; }
		}

		public float Desc3Number
        {
			get { return _Desc3Number; }
		}

		public int Desc4
        {
			get { return _Desc4; }
		}

		public float Desc4Number
        {
			get { return _Desc4Number; }
		}

		public int Desc5
        {
			get { return _Desc5; }
		}

		/// <summary>
		/// Desc5Number is the last property; like the rest, it only returns its backing field.
		/// </summary>
		public float Desc5Number
        {
			get { return _Desc5Number; }
		}

	}
}
