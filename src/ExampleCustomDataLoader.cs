/*
 * Plugs a custom IEEDataLoader into EEDataManager and reports on screen what was loaded. Start
 * builds the manager with the Resources-based loader and loads once. OnGUI runs on every GUI pass:
 * it finds each EERowDataCollection subclass in that assembly by reflection, derives the sheet
 * name from the class name, and asks the manager for that sheet's rows. The AssetBundle loader is
 * an alternative that Start does not use.
 */
using System;
using System.Linq;
using UnityEngine;
using EasyExcel;

// Create you own data loader and be able to load data from Resources/Assetbundles by implementing IEEDataLoader.
// IEEDataLoader.Load returns EERowDataCollection, and it expects to return the excel sheet data loaded.
// You can retrieve data by using "_eeDataManager.GetList(type)".
public class ExampleCustomDataLoader : MonoBehaviour {
    private EEDataManager _eeDataManager;

    private void Start() {
        // Load must finish here before OnGUI queries GetList; passing ExampleDataLoaderAssetBundle
        // instead changes where sheets come from.
        _eeDataManager = new EEDataManager(new ExampleDataLoaderResources());
        _eeDataManager.Load();
    }

    private void OnGUI() {
        // Labels are stacked at 40-pixel steps by labelIndex, and y holds the top of the current
        // block.
        var y = 0;
        var labelIndex = 0;

        labelIndex++;
        GUI.Label(new Rect(10, y + (labelIndex * 40), 800, 40), "This example shows how to load data from Resources or Assetbundles by creating custom DataLoader class.");

        var baseType = typeof(EERowDataCollection);
        var types = from t in baseType.Assembly.GetTypes()
            where t.IsSubclassOf(baseType)
            select t;

        // The query is materialized once so that Any and Count don't re-scan the assembly's types,
        // but the reflection still runs on every OnGUI call.
        var enumerates = types as Type[] ?? types.ToArray();
        if (!enumerates.Any()) {
            labelIndex++;
            y = labelIndex * 40;
            GUI.Label(new Rect(10, y, 800, 100),
                "<color=#FF5555>No data loaded, you need to import excel files first by Tools->EasyExcel->Import.</color>");
            return;
        }
            
        labelIndex++;
        y = labelIndex * 40;
        GUI.Label(new Rect(10, y, 800, 30),
            "Loaded <color=#569CD6>" + enumerates.Count() + "</color> sheets:");

        y += 30;
        var sheetIndex = 0;
        foreach (var type in enumerates) {
            var fullClassName = type.Name;
            // The sheet name is the class name up to the configured postfix; e.g. a class
            // ItemSheet with postfix Sheet yields Item.
            var sheetName = fullClassName.Substring(0, fullClassName.IndexOf(EESettings.Current.SheetDataPostfix, StringComparison.Ordinal));

            // The full row-data class name (true) is resolved to a Type for the lookup; the short
            // name (false) is only displayed.
            var rdType = Type.GetType(EESettings.Current.GetRowDataClassName(sheetName, true));
            var list = _eeDataManager.GetList(rdType);

            var rdName = EESettings.Current.GetRowDataClassName(sheetName, false);
            
            // Sheet rows sit 20 pixels apart below the heading, in three columns at x 30, 230 and
            // 430.
            GUI.Label(new Rect(30, y + (sheetIndex * 20), 200, 20),
                "Sheet Name: <color=#569CD6>" + sheetName + "</color>");
            GUI.Label(new Rect(230, y + (sheetIndex * 20), 200, 20), "RowData Class: <color=#569CD6>" + rdName + "</color>");
            GUI.Label(new Rect(430, y + (sheetIndex * 20), 200, 20),
                "Rows: <color=#569CD6>" + (list == null ? "empty" : list.Count.ToString()) + "</color>");

            sheetIndex++;
        }
    }

    // Custom data loader
    private class ExampleDataLoaderResources : IEEDataLoader {
        public EERowDataCollection Load(string sheetName) {
            var assetName = sheetName;

            // Resources.Load needs a path relative to a Resources folder, so only the part of
            // GeneratedAssetPath after "Resources/" is kept and the sheet name is appended; e.g.
            // Assets/Resources/Data/ plus Item becomes Data/Item.
            return
                Resources.Load(EESettings.Current.GeneratedAssetPath.Substring(EESettings.Current.GeneratedAssetPath.IndexOf("Resources/", StringComparison.Ordinal) + "Resources/".Length) + assetName) as EERowDataCollection;
        }
    }

    // Custom data loader (with assetbundle)
    private class ExampleDataLoaderAssetBundle : IEEDataLoader {
        public EERowDataCollection Load(string sheetName) {
            var bundlePath = Application.persistentDataPath + "/Your Bundle File Name";
            var assetName = "Assets/ExampleFolder/" + sheetName + ".asset";

            // The bundle is opened per sheet and unloaded with false right after, which frees the
            // bundle but keeps the loaded asset usable.
            var bundle = AssetBundle.LoadFromFile(bundlePath);
            var data = bundle.LoadAsset(assetName) as EERowDataCollection;
            bundle.Unload(false);
            return data;
        }
    }
}
