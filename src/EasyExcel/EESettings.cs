using UnityEngine;

namespace EasyExcel
{
	/// <summary>
	/// Where the generated sheets live and how their classes are named. Current is read once from
	/// the settings asset Resources/EESettings.
	/// </summary>
	public class EESettings : ScriptableObject
	{
		public const string AssetName = "EESettings";

		/// <summary>
		/// Project path of the sheet assets. It must contain "Resources/": loaders load the part
		/// after it plus the sheet name.
		/// </summary>
		public string GeneratedAssetPath = "Assets/Resources/EasyExcelGenerated/";

		/// <summary>
		/// Namespace of the generated row and sheet classes.
		/// </summary>
		public string NameSpace = "EasyExcelGenerated";

		/// <summary>
		/// Appended to a sheet name to name its sheet class and asset: "gun" gives "gun_Sheet".
		/// </summary>
		public string SheetDataPostfix = "_Sheet";

		private static EESettings current;

		public static EESettings Current
		{
			get
			{
				if (current == null)
					current = Resources.Load<EESettings>(AssetName);
				return current;
			}
		}

		/// <summary>
		/// The row class of a sheet: the sheet name itself, with the namespace in front when asked
		/// ("gun" gives "EasyExcelGenerated.gun").
		/// </summary>
		public string GetRowDataClassName(string sheetName, bool withNamespace = false)
		{
			return (withNamespace ? NameSpace + "." : "") + sheetName.Trim();
		}
	}
}
