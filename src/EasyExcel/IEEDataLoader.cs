namespace EasyExcel
{
	/// <summary>
	/// Loads one sheet asset by its name (the sheet class name, e.g. "gun_Sheet"); returns null when
	/// there is none.
	/// </summary>
	public interface IEEDataLoader
	{
		EERowDataCollection Load(string sheetName);
	}
}
