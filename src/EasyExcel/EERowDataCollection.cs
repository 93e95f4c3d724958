using UnityEngine;

namespace EasyExcel
{
	/// <summary>
	/// A sheet asset: the rows of one sheet. Each sheet has one subclass in EasyExcelGenerated,
	/// named after its row class plus EESettings.SheetDataPostfix (e.g. gun_Sheet), that holds the
	/// rows in a serialized list.
	/// </summary>
	public abstract class EERowDataCollection : ScriptableObject
	{
		public abstract int GetDataCount();

		public abstract EERowData GetData(int index);
	}
}
