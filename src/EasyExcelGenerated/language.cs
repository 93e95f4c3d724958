/*
 * Holds one row of a text table as serializable EERowData. It has an ID key, a Desc string, and
 * English, SimplifiedChinese and TraditionalChinese strings, each exposed through a getter-only
 * property.
 */
using UnityEngine;
using System;
using LitJson;
using EasyExcel;
namespace EasyExcelGenerated
{
	[Serializable]
    public class language:EERowData
    {
		[EEKeyField]
		[SerializeField]
		private int _ID;
		public int ID{get { return _ID;}}
		[SerializeField]
		private string _Desc;
		public string Desc{get { return _Desc;}}
		[SerializeField]
		private string _English;
		public string English{get { return _English;}}
		[SerializeField]
		private string _SimplifiedChinese;
		public string SimplifiedChinese{get { return _SimplifiedChinese;}}
		[SerializeField]
		private string _TraditionalChinese;
		public string TraditionalChinese{get { return _TraditionalChinese;}}
    }
} 
