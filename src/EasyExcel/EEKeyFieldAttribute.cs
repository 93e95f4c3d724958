using System;

namespace EasyExcel
{
	/// <summary>
	/// Marks the key column of a row class; EEDataManager indexes the sheet's rows by this field.
	/// </summary>
	[AttributeUsage(AttributeTargets.Field)]
	public class EEKeyFieldAttribute : Attribute
	{
	}
}
