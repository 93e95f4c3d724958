/*
 * Loads a sheet's row collection through Unity's Resources system.
 */
using UnityEngine;
using EasyExcel;


namespace EasyExcel
{
	public class EEDataLoaderResources : IEEDataLoader
	{
		public EERowDataCollection Load(string sheetName)
		{
			// Example: path "Assets/Resources/Data/" and sheet "Part" give "Data/Part", the text
			// after "Resources/" plus the sheet name.
			var name = EESettings.Current.GeneratedAssetPath.Substring(EESettings.Current.GeneratedAssetPath.IndexOf("Resources/",System.StringComparison.Ordinal) + "Resources/".Length) + sheetName;
			return Resources.Load(name) as EERowDataCollection;
		}
	}
	
}
