using System.Collections.Generic;
using EasyExcel;
using EasyExcelGenerated;

/// <summary>
/// The game's view of its static data: every EasyExcel sheet, loaded once through EEDataManager
/// with the project's EEDataLoaderResources, and one getter per table keyed by the row's ID. A
/// getter gives null for an ID that no row has (the callers that can meet one check for null).
/// </summary>
public class StaticDataHelper
{
	private static StaticDataHelper instance;

	/// <summary>
	/// The one instance; nothing in the scenes creates it, so it loads every sheet on first use.
	/// </summary>
	public static StaticDataHelper me
	{
		get
		{
			if (instance == null)
				instance = new StaticDataHelper(new EEDataLoaderResources());
			return instance;
		}
	}

	private readonly EEDataManager data;

	/// <summary>
	/// The gunlevel sheet of gun N (gunlevelN, N = 1..6): per star, its rows ordered by Level.
	/// </summary>
	private readonly Dictionary<int, Dictionary<int, List<GunLevelInfo>>> gunLevels = new Dictionary<int, Dictionary<int, List<GunLevelInfo>>>();

	public StaticDataHelper(IEEDataLoader loader)
	{
		data = new EEDataManager(loader);
		data.Load();
		AddGunLevels(1, data.GetList(typeof(gunlevel1)));
		AddGunLevels(2, data.GetList(typeof(gunlevel2)));
		AddGunLevels(3, data.GetList(typeof(gunlevel3)));
		AddGunLevels(4, data.GetList(typeof(gunlevel4)));
		AddGunLevels(5, data.GetList(typeof(gunlevel5)));
		AddGunLevels(6, data.GetList(typeof(gunlevel6)));
	}

	public Part GetPartData(int id) { return data.Get<Part>(id); }

	/// <summary>
	/// Every part row in sheet order (a new list).
	/// </summary>
	public List<Part> GetPartDataList() { return data.GetList<Part>(); }

	public gun GetGunInfo(int id) { return data.Get<gun>(id); }

	public EasyExcelGenerated.Stone GetStoreData(int id) { return data.Get<EasyExcelGenerated.Stone>(id); }

	public equipment GetEquipmentData(int id) { return data.Get<equipment>(id); }

	public level GetLevelData(int id) { return data.Get<level>(id); }

	public language GetLanguageinfo(int id) { return data.Get<language>(id); }

	/// <summary>
	/// The price row of the next extra bag cell, keyed by how many extra cells are bought already.
	/// </summary>
	public packageextraprice GetPackageextraprice(int count) { return data.Get<packageextraprice>(count); }

	public dialog GetStoryData(int id) { return data.Get<dialog>(id); }

	public roleinfo GetRoleData(int id) { return data.Get<roleinfo>(id); }

	public roleinfo GetRoleinfo(int id) { return data.Get<roleinfo>(id); }

	/// <summary>
	/// Keyed by 100000 + enemy Id * 1000 + level id, as Enemy computes it.
	/// </summary>
	public enemy GetEnemyinfo(int id) { return data.Get<enemy>(id); }

	/// <summary>
	/// Every sound row in sheet order.
	/// </summary>
	public IList<sound> GetSoundinfo() { return data.GetList<sound>(); }

	public Skill GetSkillInfo(int id) { return data.Get<Skill>(id); }

	public section GetSectionInfo(int id) { return data.Get<section>(id); }

	public region GetRegionInfo(int id) { return data.Get<region>(id); }

	public mission GetMissionData(int id) { return data.Get<mission>(id); }

	/// <summary>
	/// Keyed by the day's ad box count (1 for the first box).
	/// </summary>
	public adboxreward GetAdBoxData(int count) { return data.Get<adboxreward>(count); }

	/// <summary>
	/// Keyed by 800000 + type * 100 + level, as AchievementItem composes it.
	/// </summary>
	public achievement GetAchievementData(int id) { return data.Get<achievement>(id); }

	/// <summary>
	/// The level data of gun gunId (1..6) from its sheet gunlevel{gunId}: among the rows of that
	/// star, the one with the highest Level not above the given level (a row holds from its Level up
	/// to the next row's). Null when the gun, the star or so low a level has no row.
	/// </summary>
	public GunLevelInfo GetGunLevelData(int gunId, int level, int star)
	{
		Dictionary<int, List<GunLevelInfo>> byStar;
		List<GunLevelInfo> rows;
		if (!gunLevels.TryGetValue(gunId, out byStar) || !byStar.TryGetValue(star, out rows))
			return null;
		GunLevelInfo found = null;
		foreach (var row in rows)
		{
			if (row.Level > level)
				break;
			found = row;
		}
		return found;
	}

	private void AddGunLevels(int gunId, List<EERowData> rows)
	{
		if (rows == null)
			return;
		var byStar = new Dictionary<int, List<GunLevelInfo>>();
		foreach (var row in rows)
		{
			var info = ToGunLevelInfo(row);
			List<GunLevelInfo> list;
			if (!byStar.TryGetValue(info.Star, out list))
				byStar.Add(info.Star, list = new List<GunLevelInfo>());
			list.Add(info);
		}
		foreach (var list in byStar.Values)
			list.Sort((a, b) => a.Level.CompareTo(b.Level));
		gunLevels[gunId] = byStar;
	}

	/// <summary>
	/// Copies a gunlevel1..6 row into the neutral GunLevelInfo: the sheets and GunLevelInfo share
	/// the same 31 columns by name.
	/// </summary>
	private static GunLevelInfo ToGunLevelInfo(EERowData row)
	{
		var info = new GunLevelInfo();
		var rowType = row.GetType();
		foreach (var property in typeof(GunLevelInfo).GetProperties())
		{
			var column = rowType.GetProperty(property.Name);
			if (column != null)
				property.SetValue(info, column.GetValue(row));
		}
		return info;
	}
}
