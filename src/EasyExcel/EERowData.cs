using System;

namespace EasyExcel
{
	/// <summary>
	/// Base of every generated row class: one row of one sheet. The row's columns are private
	/// [SerializeField] fields of the subclass, filled when the sheet asset loads.
	/// </summary>
	[Serializable]
	public abstract class EERowData
	{
	}
}
