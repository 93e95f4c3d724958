/*
 * Holds one dialog-table row as read-only values: a key, a name, a type, two delay times, mask
 * settings, an image path, content, award text and a following-row number. Each value is exposed
 * through a get-only property over a private Unity-serialized field.
 */
using UnityEngine;
using System;
using System.Xml.Serialization;
using EasyExcel;

namespace EasyExcelGenerated
{
	[Serializable]
	public class dialog : EERowData
	{
		[EELabelField("序号")]
        [EEKeyField()]
        [SerializeField]
        private int _ID;

		[EELabelField("对话名称")]
        [SerializeField]
        private string _Name;

		[EELabelField("对话类型")]
        [SerializeField]
        private int _DialogType;

		[EELabelField("剧情黑屏延时时间")]
        [SerializeField]
        private float _BlackDelayTime;

		[EELabelField("镂空类型")]
        [SerializeField]
        private int _MaskType;

		[EELabelField("镂空范围ID")]
        [SerializeField]
        private int _HitRectId;

		[EELabelField("图片路径")]
        [SerializeField]
        private string _RoleImgPath;

		[EELabelField("对话延时时间")]
        [SerializeField]
        private float _DelayTime;

		/// <summary>
		/// Content is typed int, not string, so callers get a number for this column.
		/// </summary>
		[EELabelField("对话内容")]
        [SerializeField]
        private int _Content;

		[EELabelField("奖励")]
        [SerializeField]
        private string _Award;

		/// <summary>
		/// NextId is only stored; the class never looks it up, so any stepping from one row to
		/// another happens in caller code.
		/// </summary>
		[EELabelField("下一对话ID")]
        [SerializeField]
        private int _NextId;

		public int ID
        {
			get { return _ID; }
		}

		public string Name
        {
			get { return _Name; }
		}

		public int DialogType
        {
			get { return _DialogType; }
		}

		public float BlackDelayTime
        {
			get { return _BlackDelayTime; }
		}

		public int MaskType
        {
			get { return _MaskType; }
		}

		public int HitRectId
        {
			get { return _HitRectId; }
		}

		public string RoleImgPath
        {
			get { return _RoleImgPath; }
		}

		public float DelayTime
        {
			get { return _DelayTime; }
		}

		public int Content
        {
			get { return _Content; }
		}

		public string Award
        {
			get { return _Award; }
		}

		public int NextId
        {
			get { return _NextId; }
		}

	}
}
