using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using UnityEngine;

namespace EasyExcel
{
	/// <summary>
	/// Loads every sheet of the game through a loader and keeps its rows, in sheet order and by key.
	/// The sheets are the EERowDataCollection subclasses in the assembly that defines
	/// EERowDataCollection; a sheet class "gun_Sheet" holds rows of EasyExcelGenerated.gun and loads
	/// from the asset "gun_Sheet".
	/// </summary>
	public class EEDataManager
	{
		private readonly IEEDataLoader dataLoader;
		private readonly Dictionary<Type, List<EERowData>> rowLists = new Dictionary<Type, List<EERowData>>();
		private readonly Dictionary<Type, Dictionary<string, EERowData>> rowsByKey = new Dictionary<Type, Dictionary<string, EERowData>>();

		public EEDataManager(IEEDataLoader loader)
		{
			dataLoader = loader;
		}

		/// <summary>
		/// (Re)loads every sheet. A sheet whose asset is missing or whose row class is unknown is
		/// logged and left out, so GetList gives null for it.
		/// </summary>
		public void Load()
		{
			rowLists.Clear();
			rowsByKey.Clear();
			var baseType = typeof(EERowDataCollection);
			foreach (var sheetType in baseType.Assembly.GetTypes())
			{
				if (sheetType.IsAbstract || !sheetType.IsSubclassOf(baseType))
					continue;
				LoadSheet(sheetType);
			}
		}

		private void LoadSheet(Type sheetType)
		{
			var settings = EESettings.Current;
			var className = sheetType.Name;
			var postfixAt = className.IndexOf(settings.SheetDataPostfix, StringComparison.Ordinal);
			if (postfixAt <= 0)
			{
				Debug.LogError("EasyExcel: sheet class " + className + " lacks " + settings.SheetDataPostfix);
				return;
			}
			var rowClassName = settings.GetRowDataClassName(className.Substring(0, postfixAt), true);
			var rowType = sheetType.Assembly.GetType(rowClassName);
			if (rowType == null)
			{
				Debug.LogError("EasyExcel: no row class " + rowClassName + " for " + className);
				return;
			}
			var collection = dataLoader.Load(className);
			if (collection == null)
			{
				Debug.LogError("EasyExcel: sheet " + className + " not found");
				return;
			}

			var keyField = GetKeyField(rowType);
			var list = new List<EERowData>();
			var byKey = new Dictionary<string, EERowData>();
			for (var i = 0; i < collection.GetDataCount(); i++)
			{
				var row = collection.GetData(i);
				if (row == null)
					continue;
				list.Add(row);
				if (keyField == null)
					continue;
				// Keys are compared as text, as the sheet cell reads; the first row with a key wins.
				var key = Convert.ToString(keyField.GetValue(row), CultureInfo.InvariantCulture);
				if (byKey.ContainsKey(key))
					Debug.LogError("EasyExcel: " + className + " has key " + key + " twice");
				else
					byKey.Add(key, row);
			}
			rowLists[rowType] = list;
			rowsByKey[rowType] = byKey;
		}

		/// <summary>
		/// The field marked [EEKeyField] of a row class (its own or a base class's), or null.
		/// </summary>
		private static FieldInfo GetKeyField(Type rowType)
		{
			for (var t = rowType; t != null && t != typeof(object); t = t.BaseType)
			{
				foreach (var field in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (field.IsDefined(typeof(EEKeyFieldAttribute), false))
						return field;
				}
			}
			return null;
		}

		/// <summary>
		/// The row whose key is this number, or null.
		/// </summary>
		public T Get<T>(int key) where T : EERowData
		{
			Dictionary<string, EERowData> byKey;
			EERowData row;
			if (rowsByKey.TryGetValue(typeof(T), out byKey) && byKey.TryGetValue(key.ToString(CultureInfo.InvariantCulture), out row))
				return row as T;
			return null;
		}

		/// <summary>
		/// A sheet's rows in sheet order, as a new list; null when the sheet is not loaded.
		/// </summary>
		public List<T> GetList<T>() where T : EERowData
		{
			var rows = GetList(typeof(T));
			return rows == null ? null : rows.ConvertAll(row => (T)row);
		}

		/// <summary>
		/// The rows of the sheet of this row class, in sheet order; null when it is not loaded.
		/// </summary>
		public List<EERowData> GetList(Type rowType)
		{
			List<EERowData> rows;
			if (rowType != null && rowLists.TryGetValue(rowType, out rows))
				return rows;
			return null;
		}
	}
}
