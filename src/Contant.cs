/*
 * Central store of game-wide tunables and lookups. It holds static counts, limits and rates, path
 * strings for icons and cell backgrounds, and per-level RPG tables. Switch-based helpers turn enum
 * or int codes into prefab paths, localized labels (through GUtil.GetLanguageString), display
 * strings, package names and stack limits. Apart from the shared RPGInfo cache, DailySignIn is the
 * only method that changes state: it writes a day's reward into Datapool.me and shows a message
 * through Startup.me. Everything is static, so the MonoBehaviour instance and its empty Start and
 * Update play no part in these lookups.
 */
using UnityEngine;
using UnityEngine.UI;


public class Contant : MonoBehaviour {
	public static int MaxSoundNumber = 57;

	public static int EveryDayLevelMaxPlayTime = 2;
	public static int PackageBaseNumber = 29;

	public static int MaxExtraPackageNumber = 60;

	public static int MaxStoreStarNumber = 5;
	public static int MaxGunStarNumber = 5;

	public static int gunNumber = 6;

	public static int boxCoin = 100;//10个、20个、50个、100个、200个、500个

	public static int maxGunLevel = 60;

	public static int boxCoin2 = 50;//10个、20个、30个、50个

	public static float BoxGunRate = 0.5f;
	public static float BoxCoin2Rate = 0.25f;


	public static string CoinPath = "dropcoin/gold";

	public static string JuniorPartIconPath = "part/juniorpart";
	public static string MiddlePartIconPath = "part/middlepart";
	public static string SeniorPartIconPath = "part/seniorpart";

	public static string EnemyIconPath = "levelenemy/enemy";

	public static string DropStonePath = "dropstone/stone";
	public static string DropEquimentPath = "dropequiment/equiment";

	public static string DropPartPath = "droppart/part";

	public static string NormalCellBgPath = "equiment/normalbg";
	public static string WhiteCellBgPath = "equiment/whitebg";
	public static string GreenCellBgPath = "equiment/greenbg";
	public static string BlueCellBgPath = "equiment/bluebg";
	public static string PurpleCellBgPath = "equiment/purplebg";
	public static string OrangeCellBgPath = "equiment/orangebg";


	public static string UIDropItemPath = "ui/DropItem";


	public static int MaxRegio = 4;
	/// <summary>
	/// Min/max pairs for stone types 1 to 3; each min is no greater than its max (1..1, 1..2,
	/// 1..8).
	/// </summary>
	public static int StoneType1min = 1;
	public static int StoneType1max = 1;
	public static int StoneType2min = 1;
	public static int StoneType2max = 2;
	public static int StoneType3min = 1;
	public static int StoneType3max = 8;

	public static float DelayShowReliveDialogTime = 1.3f;
	public static float DelayShowDieDialogTime = 1.3f;

	/// <summary>
	/// One shared instance for GetRPG_Info. It is created on the first call and overwritten by
	/// every later call.
	/// </summary>
	private static RPGInfo tempRPGInfo;

	/// <summary>
	/// Indexed by the level passed to GetRPG_Info. Each table has six entries, so only levels 0 to
	/// 5 are valid, and all four arrays must keep the same length.
	/// </summary>
	public static float[] RPG_StartSpeed = new float[] { 250f,250f,250f,250f,250f,250f};
	public static float[] RPG_EndSpeed = new float[] { 500f, 500f, 500f, 500f, 500f, 500f };

	public static float[] RPG_AddSpeedTime = new float[] { 1.5f, 1.5f,1.5f,1.5f,1.5f,1.5f };
	public static float[] RPG_FloowTime = new float[] { 2f, 2f, 2f, 2f, 2f, 2f };

	/// <summary>
	/// Copies the four values for the level into the one shared RPGInfo and returns it, so a second
	/// call overwrites what the first caller holds; copy the fields out before calling again. A
	/// level outside 0 to 5 throws IndexOutOfRangeException at the first array read.
	/// </summary>
	public static RPGInfo GetRPG_Info(int level) {
		if(tempRPGInfo == null) {
			tempRPGInfo = new RPGInfo();
		}
		tempRPGInfo.RPG_StartSpeed = RPG_StartSpeed [level];
		tempRPGInfo.RPG_EndSpeed = RPG_EndSpeed [level];
		tempRPGInfo.RPG_AddSpeedTime = RPG_AddSpeedTime [level];
		tempRPGInfo.RPG_FloowTime = RPG_FloowTime [level];

        return tempRPGInfo;
	}

	// Use this for initialization
	void Start() {

	}


	/// <summary>
	/// Several drop types share a prefab: both part kinds load Item/drop_part and all three update
	/// parts load Item/drop_updatepart. Any unlisted type returns null, so check the result before
	/// loading.
	/// </summary>
	public static string GetDropItemPrefabPath(E_DropType type) {
		switch (type) {
		case E_DropType.commonpart:
			return "Item/drop_part";
		case E_DropType.specialpart:
			return "Item/drop_part";
		case E_DropType.glass:
			return "Item/drop_glass";
		case E_DropType.safecover:
			return "Item/drop_safecover";
		case E_DropType.closing:
			return "Item/drop_closing";
		case E_DropType.updatepart1:
			return "Item/drop_updatepart";
		case E_DropType.updatepart2:
			return "Item/drop_updatepart";
		case E_DropType.updatepart3:
			return "Item/drop_updatepart";
		case E_DropType.stone:
			return "Item/drop_stone";
		case E_DropType.coin:
			return "Item/drop_coin";
		default:
			return null;
		}
	}

    /// <summary>
    /// Each Rate variant uses the same text id as its flat counterpart (HpRate and Hp both read
    /// 337), so the label alone does not tell them apart; the formatting in IsAttributePercentType
    /// does. Unlisted types get a fixed fallback string instead of null.
    /// </summary>
    public static string GetAttributeType(E_AttributeType type) {
		switch (type) {
        case E_AttributeType.Hp:
                return GUtil.GetLanguageString(337);

            case E_AttributeType.Defense:
                return GUtil.GetLanguageString(338);

            case E_AttributeType.Shield:
                return GUtil.GetLanguageString(339);

            case E_AttributeType.ShieldRecoverTime:
                return GUtil.GetLanguageString(263);

            case E_AttributeType.AttackRate:
                return GUtil.GetLanguageString(340);

            case E_AttributeType.ReloadRate:
                return GUtil.GetLanguageString(341);

            case E_AttributeType.HpRate:
                return GUtil.GetLanguageString(337);

            case E_AttributeType.DefenseRate:
                return GUtil.GetLanguageString(338);

            case E_AttributeType.ShieldRate:
                return GUtil.GetLanguageString(339);

            case E_AttributeType.ShieldRecoverTimeRate:
                return GUtil.GetLanguageString(263);

            case E_AttributeType.DoubleHitRate:
                return GUtil.GetLanguageString(259);

            case E_AttributeType.DoubleHitNumber:
                return GUtil.GetLanguageString(260);

            default:
                return "错误类型";
		}
	}

	/// <summary>
	/// Despite its name, this returns display text for a value. Flat attributes are truncated to
	/// whole numbers and the others are shown as percentages. Unlisted types return null.
	/// </summary>
	public static string IsAttributePercentType(E_AttributeType type,float attribuNum) {
		switch (type) {
		case E_AttributeType.Hp:
			return ((int)attribuNum).ToString();

		case E_AttributeType.Defense:
			return ((int)attribuNum).ToString();

		case E_AttributeType.Shield:
			return ((int)attribuNum).ToString ();

		case E_AttributeType.ShieldRecoverTime:
			return ((int)attribuNum).ToString();

		// Whole percent, truncated: 0.125 becomes 12.5, then 12, giving "12%".
		case E_AttributeType.AttackRate:
			return (int)(attribuNum * 100) + "%";

		case E_AttributeType.ReloadRate:
			// Keeps two decimals by truncating hundredths of a percent: 0.1234567 becomes
			// 1234.567, then 1234, then 12.34, giving "12.34%". HpRate, DoubleHitRate and
			// ShieldRecoverTimeRate use the same rule.
			return (int)(attribuNum * 10000) / 100f + "%";

		case E_AttributeType.DoubleHitRate:
			return (int)(attribuNum * 10000) / 100f + "%";

		case E_AttributeType.DoubleHitNumber:
			// Works out to times 100, truncated: 0.256 becomes 256, then 25.6, then 25, giving
			// "25%".
			return (int)((attribuNum * 1000)/10f) + "%";

		case E_AttributeType.HpRate:
			return (int)(attribuNum * 10000) / 100f + "%";

		case E_AttributeType.DefenseRate:
			// The cast comes after the division, so this gives a whole percent like AttackRate,
			// not two decimals: 0.1234 becomes 12.34, then 12, giving "12%". ShieldRate does the
			// same.
			return (int)(attribuNum * 10000 / 100f) + "%";

		case E_AttributeType.ShieldRate:
			return (int)(attribuNum * 10000 / 100f)  + "%";

		case E_AttributeType.ShieldRecoverTimeRate:
			return (int)(attribuNum * 10000) / 100f  + "%";

		default:
			return null;
		}
	}

	/// <summary>
	/// clothing maps to "thruster". Unknown types log an error and return an empty string.
	/// </summary>
	public static string GetPackageName(E_PackageType type) {
		switch (type) {
		case E_PackageType.stone:
			return "stone";
		case E_PackageType.glasses:
			return "glasses";
		case E_PackageType.safecover:
			return "safecover";
		case E_PackageType.clothing:
			return "thruster";
		case E_PackageType.part:
			return "part";
		default:
			Debug.LogError("未知背包类型");
			return "";
		}
	}

	/// <summary>
	/// Parts allow up to 9999 and every other listed type allows 1. Unknown types log an error and
	/// return 0.
	/// </summary>
	public static int GetPackageMaxNumber(E_PackageType type) {
		switch (type) {
		case E_PackageType.stone:
			return 1;
		case E_PackageType.glasses:
			return 1;
		case E_PackageType.safecover:
			return 1;
		case E_PackageType.clothing:
			return 1;
		case E_PackageType.part:
			return 9999;
		default:
			Debug.LogError("未知背包类型");
			return 0;
		}
	}

	//common common_strength special
	public static string GetStoneType(int type) {
		// Stone codes 1 to 3 map to text ids 345 to 347; any other code logs an error and returns
		// an empty string.
		switch (type) {
		case 1:
			return GUtil.GetLanguageString(345);
		case 2:
			return GUtil.GetLanguageString(346);
		case 3:
			return GUtil.GetLanguageString(347);
		default:
			Debug.LogError("未知背包类型");
			return "";
		}
	}

	public static string GetStoneMatchGunType(int type) {
		// Codes 1 to 6 map to text ids 348 to 353; any other code logs an error and returns an
		// empty string.
		switch (type) {
		case 1:
			return GUtil.GetLanguageString(348);
		case 2:
			return GUtil.GetLanguageString(349);
		case 3:
			return GUtil.GetLanguageString(350);
		case 4:
			return GUtil.GetLanguageString(351);
		case 5:
			return GUtil.GetLanguageString(352);
		case 6:
			return GUtil.GetLanguageString(353);
		default:
			Debug.LogError("未知背包类型");
			return "";
		}
	}

	/// <summary>
	/// Grants the reward for sign-in day 1 to 12 directly into Datapool.me and shows its localized
	/// message; any other day does nothing. It does not record that the day was claimed, so calling
	/// it twice for the same day grants the reward twice.
	/// </summary>
	public static void DailySignIn(int day) {
		switch (day) {
			case 1:
			//300碎片；
			Datapool.me.UpdatePart1 += 300;
			Startup.me.ShowMessage(GUtil.GetLanguageString(952));
			break;

			case 2:
			//猎枪
			Datapool.me.SetGunHave(2);
			Startup.me.ShowMessage(GUtil.GetLanguageString(957));
			break;

			case 3:
			//30000金币；
			Datapool.me.Coin += 30000;
			Startup.me.ShowMessage(GUtil.GetLanguageString(954));
			break;

			case 4:
			//标准碎片*200；
			Datapool.me.UpdatePart2 += 200;
			Startup.me.ShowMessage(GUtil.GetLanguageString(955));
			break;

			case 5:
			//机关枪
			Datapool.me.SetGunHave(4);
			Startup.me.ShowMessage(GUtil.GetLanguageString(960));
			break;

			case 6:
			//初级强化石*15；
			Datapool.me.AddPackageItem(E_PackageType.part, 2000006, 15);
			Startup.me.ShowMessage(GUtil.GetLanguageString(961));
			break;

			case 7:
			//900碎片;
			Datapool.me.UpdatePart1 += 900;
			Startup.me.ShowMessage(GUtil.GetLanguageString(958));
			break;

			case 8:
			//火箭炮
			Datapool.me.SetGunHave(5);
			Startup.me.ShowMessage(GUtil.GetLanguageString(953));
			break;

			case 9:
			//浩克勋章*200；
			Datapool.me.Coin2 += 200;
			Startup.me.ShowMessage(GUtil.GetLanguageString(956));
			break;

			case 10:
			//中级强化石*5； 
			Datapool.me.AddPackageItem(E_PackageType.part, 2001006, 5);
			Startup.me.ShowMessage(GUtil.GetLanguageString(962));
			break;

			case 11:
			//碎片*100；
			Datapool.me.UpdatePart3 += 100;
			Startup.me.ShowMessage(GUtil.GetLanguageString(959));
			break;

			case 12:
			//浩克勋章*500；
			Datapool.me.Coin2 += 500;
			Startup.me.ShowMessage(GUtil.GetLanguageString(963));
			break;
		}
	}
    // Update is called once per frame
    void Update() {

	}
}
