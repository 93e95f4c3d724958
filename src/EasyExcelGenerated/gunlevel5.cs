/*
 * Stores one table row as an EERowData that Unity can serialize, using the same column set as the
 * other gunlevel classes. Fields are private and tagged SerializeField, and a getter-only property
 * exposes each one. Values are therefore written during deserialization and are read-only
 * afterwards. The type has no methods and keeps no state beyond its int, float and string columns.
 */
using UnityEngine;
using System;
using LitJson;
using EasyExcel;
namespace EasyExcelGenerated
{
	[Serializable]
    public class gunlevel5:EERowData
    {
		/// <summary>
		/// Among the fields, only _ID has EEKeyField, which marks it as the key of the row. The
		/// others are tagged SerializeField alone.
		/// </summary>
		[EEKeyField]
		[SerializeField]
		private int _ID;
		/// <summary>
		/// ID returns the private field and offers no setter, so callers can only read it. This
		/// holds for every column that follows.
		/// </summary>
		public int ID{get { return _ID;}}
		[SerializeField]
		private int _Star;
		public int Star{get { return _Star;}}
		[SerializeField]
		private int _Level;
		public int Level{get { return _Level;}}
		[SerializeField]
		private string _GunPrefab;
		public string GunPrefab{get { return _GunPrefab;}}
		[SerializeField]
		private string _GunUIImgPath;
		public string GunUIImgPath{get { return _GunUIImgPath;}}
		[SerializeField]
		private int _UpdateGold;
		public int UpdateGold{get { return _UpdateGold;}}
		[SerializeField]
		private int _AddStarGold;
		public int AddStarGold{get { return _AddStarGold;}}
		[SerializeField]
		private int _UpdatePartNumber1;
		public int UpdatePartNumber1{get { return _UpdatePartNumber1;}}
		[SerializeField]
		private int _UpdatePartNumber2;
		public int UpdatePartNumber2{get { return _UpdatePartNumber2;}}
		[SerializeField]
		private int _UpdatePartNumber3;
		public int UpdatePartNumber3{get { return _UpdatePartNumber3;}}
		[SerializeField]
		private int _AddStarPart1;
		public int AddStarPart1{get { return _AddStarPart1;}}
		/// <summary>
		/// AddStarPart1 to AddStarPart4 form four pairs, each with an int ...Number count.
		/// UpdatePartNumber1 to 3, by contrast, carry counts without a part field.
		/// </summary>
		[SerializeField]
		private int _AddStarPart1Number;
		public int AddStarPart1Number{get { return _AddStarPart1Number;}}
		[SerializeField]
		private int _AddStarPart2;
		public int AddStarPart2{get { return _AddStarPart2;}}
		[SerializeField]
		private int _AddStarPart2Number;
		public int AddStarPart2Number{get { return _AddStarPart2Number;}}
		[SerializeField]
		private int _AddStarPart3;
		public int AddStarPart3{get { return _AddStarPart3;}}
		[SerializeField]
		private int _AddStarPart3Number;
		public int AddStarPart3Number{get { return _AddStarPart3Number;}}
		[SerializeField]
		private int _AddStarPart4;
		public int AddStarPart4{get { return _AddStarPart4;}}
		[SerializeField]
		private int _AddStarPart4Number;
		public int AddStarPart4Number{get { return _AddStarPart4Number;}}
		[SerializeField]
		private float _BaseLoadTime;
		public float BaseLoadTime{get { return _BaseLoadTime;}}
		[SerializeField]
		private float _LoadTimeGunRate;
		public float LoadTimeGunRate{get { return _LoadTimeGunRate;}}
		[SerializeField]
		private float _ReLoadTime;
		public float ReLoadTime{get { return _ReLoadTime;}}
		[SerializeField]
		private float _DobbleAttackRate;
		public float DobbleAttackRate{get { return _DobbleAttackRate;}}
		[SerializeField]
		private float _DobbleAttackNumber;
		/// <summary>
		/// DobbleAttackNumber is typed float, while the earlier ...Number fields are int.
		/// </summary>
		public float DobbleAttackNumber{get { return _DobbleAttackNumber;}}
		[SerializeField]
		private string _Desc1;
		public string Desc1{get { return _Desc1;}}
		[SerializeField]
		private float _Desc1Number;
		public float Desc1Number{get { return _Desc1Number;}}
		/// <summary>
		/// Desc1 is a string, but Desc3, Desc4 and Desc5 are ints, and each is followed by a float
		/// ...Number value. The Desc columns are therefore not all one type.
		/// </summary>
		[SerializeField]
		private int _Desc3;
		public int Desc3{get { return _Desc3;}}
		[SerializeField]
		private float _Desc3Number;
		public float Desc3Number{get { return _Desc3Number;}}
		[SerializeField]
		private int _Desc4;
		public int Desc4{get { return _Desc4;}}
		[SerializeField]
		private float _Desc4Number;
		public float Desc4Number{get { return _Desc4Number;}}
		[SerializeField]
		private int _Desc5;
		public int Desc5{get { return _Desc5;}}
		[SerializeField]
		private float _Desc5Number;
		public float Desc5Number{get { return _Desc5Number;}}
    }
} 
