/*
 * Holds one enemy-table row as read-only data. The row has a key, a level, a name and a
 * description, then float combat values: attack, double-attack chance and count, bullet attack,
 * HP, defence, defence ratio and shield. A float drop chance closes the row.
 */
using UnityEngine;
using System;
using System.Xml.Serialization;
using EasyExcel;

namespace EasyExcelGenerated
{
	[Serializable]
	public class enemy : EERowData
	{
		[EELabelField("序号")]
        [EEKeyField()]
        [SerializeField]
        private int _ID;

		[EELabelField("等级")]
        [SerializeField]
        private int _Level;

		[EELabelField("名称")]
        [SerializeField]
        private string _Name;

		[EELabelField("描述")]
        [SerializeField]
        private string _Desc;

		[EELabelField("攻击力")]
        [SerializeField]
        private float _Attack;

		[EELabelField("二连击率")]
        [SerializeField]
        private float _DoubleAttackRate;

		/// <summary>
		/// _DoubleAttackNumber is a float even though it sits beside a rate as a count, so callers
		/// that need a whole number must convert it themselves.
		/// </summary>
		[EELabelField("二连击次数")]
        [SerializeField]
        private float _DoubleAttackNumber;

		[EELabelField("子弹攻击力")]
        [SerializeField]
        private float _BulletAttack;

		[EELabelField("HP")]
        [SerializeField]
        private float _Hp;

		/// <summary>
		/// Defence and DefenceRatio are separate columns, and the class never combines them; any
		/// formula that uses both lives in caller code.
		/// </summary>
		[EELabelField("防御力")]
        [SerializeField]
        private float _Defence;

		[EELabelField("防御力百分比")]
        [SerializeField]
        private float _DefenceRatio;

		[EELabelField("护盾")]
        [SerializeField]
        private float _Shield;

		/// <summary>
		/// ItemRate is the last column, a float with no range enforced here.
		/// </summary>
		[EELabelField("掉落物品概率")]
        [SerializeField]
        private float _ItemRate;

		public int ID
        {
			get { return _ID; }
		}

		public int Level
        {
			get { return _Level; }
		}

		public string Name
        {
			get { return _Name; }
		}

		public string Desc
        {
			get { return _Desc; }
		}

		public float Attack
        {
			get { return _Attack; }
		}

		public float DoubleAttackRate
        {
			get { return _DoubleAttackRate; }
		}

		public float DoubleAttackNumber
        {
			get { return _DoubleAttackNumber; }
		}

		public float BulletAttack
        {
			get { return _BulletAttack; }
		}

		public float Hp
        {
			get { return _Hp; }
		}

		public float Defence
        {
			get { return _Defence; }
		}

		public float DefenceRatio
        {
			get { return _DefenceRatio; }
		}

		public float Shield
        {
			get { return _Shield; }
		}

		public float ItemRate
        {
			get { return _ItemRate; }
		}

	}
}
