/*
 * Persistent player profile kept as a scene singleton. Every value is read from or written to
 * Pref3 under a string key on each access, with no in-memory copy. Simple values use literal keys;
 * per-day, per-stone, per-achievement and per-region values take their key from StringCache1
 * arrays indexed by the argument. Defaults apply only where one is passed: mission, region,
 * selected gun, selected actor and achievement level start at 1, while sign-up, daily stone and
 * section values start at 0. GetExtraPackageNumber and SetExtraPackageNumber map package types
 * onto the five ExtraNumber_ keys.
 */
using UnityEngine;
using System.Text;

public class PlayerDataInfo : MonoBehaviour {
	/// <summary>
	/// Assigned in Awake, so it is null until this component has woken; the last instance to wake
	/// wins.
	/// </summary>
	public static PlayerDataInfo me;

	void Awake() {
		me = this;
	}

	public int GetMissionID() {
		return Pref3.GetInt ("MissionID",1);
	}

	public void SetMissionID(int missionID) {
		Pref3.SetInt ("MissionID", missionID);
	}

	/// <summary>
	/// day indexes StringCache1.SignUp directly, so it must lie within that collection's bounds. A
	/// day never written returns 0.
	/// </summary>
	public int GetSignUpData(int day) {
		return Pref3.GetInt (StringCache1.SignUp[day],0);
	}

	public void SetSignUpData(int day,int state) {
		Pref3.SetInt (StringCache1.SignUp[day], state);
	}

	public int GetDailyStoneId(int StoneNum) {
		return Pref3.GetInt (StringCache1.ShopDailyStoneId [StoneNum], 0);
	}

	public void SetDailyStoneId(int StoneNum, int StoneId) {
		Pref3.SetInt (StringCache1.ShopDailyStoneId [StoneNum], StoneId);
	}

	public int GetDailyStoneState(int StoneNum) {
		return Pref3.GetInt (StringCache1.ShopDailyStoneState [StoneNum], 0);
	}

	public void SetDailyStoneState(int StoneNum,int State) {
		Pref3.SetInt (StringCache1.ShopDailyStoneState [StoneNum], State);
	}

	public int GetAchievementLevel(int AchievementType) {
		return Pref3.GetInt (StringCache1.AchievementLevel [AchievementType],1);
	}

	public void SetAchievementLevel(int AchievementType,int Level) {
		Pref3.SetInt (StringCache1.AchievementLevel [AchievementType],Level);
	}

	/// <summary>
	/// Region ids are 1-based here: RegioId 1 reads LastOutRegioId[0], and RegioId 0 throws an
	/// out-of-range exception.
	/// </summary>
	public int GetLastSectionId(int RegioId) {
		return Pref3.GetInt (StringCache1.LastOutRegioId [RegioId-1],0);
	}

	/// <summary>
	/// Stores GroupId under the same region-indexed key that GetLastSectionId reads.
	/// </summary>
	public void SetLastSectionId(int RegioId,int GroupId) {
		Pref3.SetInt (StringCache1.LastOutRegioId [RegioId-1],GroupId);
	}

	public int LastRegioId {
		get {
			return Pref3.GetInt ("LastRegioId", 1);
		}
		set {
			Pref3.SetInt ("LastRegioId", value);
		}
	}

	public int PassLevelNumber {
        get {
            return Pref3.GetInt ("PassLevelNumber",0);
        }
        set {
            Pref3.SetInt ("PassLevelNumber", value);
        }
    }

    /// <summary>
    /// No default is passed, so an unset value is whatever Pref3.GetInt returns without one; the
    /// same holds for the other keys read this way.
    /// </summary>
    public int Coin1 {
        get {
            return Pref3.GetInt ("Coin1");
        }
        set {
            Pref3.SetInt ("Coin1", value);
        }
    }

	public int Coin2 {
		get {
			return Pref3.GetInt ("Coin2");
		}
		set {
			Pref3.SetInt ("Coin2", value);
		}
	}

    public int ExtraNumber_stone {
        get {
            return Pref3.GetInt ("ExtraNumber_stone");
        }
        set {
            Pref3.SetInt ("ExtraNumber_stone", value);
        }
    }
    public int ExtraNumber_glasses {
        get {
            return Pref3.GetInt ("ExtraNumber_glasses");
        }
        set {
            Pref3.SetInt ("ExtraNumber_glasses", value);
        }
    }
    public int ExtraNumber_safecover {
        get {
            return Pref3.GetInt ("ExtraNumber_safecover");
        }
        set {
            Pref3.SetInt ("ExtraNumber_safecover", value);
        }
    }
    public int ExtraNumber_clothing {
        get {
            return Pref3.GetInt ("ExtraNumber_clothing");
        }
        set {
            Pref3.SetInt ("ExtraNumber_clothing", value);
        }
    }
    public int ExtraNumber_part {
        get {
            return Pref3.GetInt ("ExtraNumber_part");
        }
        set {
            Pref3.SetInt ("ExtraNumber_part", value);
        }
    }

    public int SelectGunId {
        get {
            return Pref3.GetInt ("SelectGunId",1);
        }
        set {
            Pref3.SetInt ("SelectGunId", value);
        }
    }


    public int SelectActorId {
        get {
            return Pref3.GetInt ("SelectActorId",1);
        }
        set {
            Pref3.SetInt ("SelectActorId", value);
        }
    }

    public int TopScore {
        get {
            return Pref3.GetInt ("TopScore");
        }
        set {
            Pref3.SetInt ("TopScore", value);
        }
    }

    public int Updatepart1 {
        get {
            return Pref3.GetInt ("Updatepart1");
        }
        set {
            Pref3.SetInt ("Updatepart1", value);
        }
    }

    public int Updatepart2 {
        get {
            return Pref3.GetInt ("Updatepart2");
        }
        set {
            Pref3.SetInt ("Updatepart2", value);
        }
    }

    public int Updatepart3 {
        get {
            return Pref3.GetInt ("Updatepart3");
        }
        set {
            Pref3.SetInt ("Updatepart3", value);
        }
    }

	public int RoughStore {
		get {
			return Pref3.GetInt ("RoughStore");
		}
		set {
			Pref3.SetInt ("RoughStore", value);
		}
	}

	public int Receivegift {
		get {
			return Pref3.GetInt ("Receivegift");
		}
		set {
			Pref3.SetInt ("Receivegift", value);
		}
	}

	/// <summary>
	/// Equipped item GUIDs are stored as strings; an unset value depends on Pref3.GetString's own
	/// default.
	/// </summary>
	public string EquipGlassingGUID {
		get {
			return Pref3.GetString ("EquipGlassingGUID");
		}
		set {
			Pref3.SetString ("EquipGlassingGUID", value);
		}
	}

	public string EquipClosingGUID {
		get {
			return Pref3.GetString ("EquipClosingGUID");
		}
		set {
			Pref3.SetString ("EquipClosingGUID", value);
		}
	}

	public string EquipSafeCoverGUID {
		get {
			return Pref3.GetString ("EquipSafeCoverGUID");
		}
		set {
			Pref3.SetString ("EquipSafeCoverGUID", value);
		}
	}

    /// <summary>
    /// Unknown package types return 0 without touching storage.
    /// </summary>
    public int GetExtraPackageNumber(E_PackageType type) {
        int number = 0;
        switch (type) {
            case E_PackageType.stone:
            number = ExtraNumber_stone;
            break;

            case E_PackageType.glasses:
            number = ExtraNumber_glasses;
            break;


            case E_PackageType.safecover:
            number = ExtraNumber_safecover;
            break;


            case E_PackageType.clothing:
            number = ExtraNumber_clothing;
            break;


            case E_PackageType.part:
            number = ExtraNumber_part;
            break;
            default:
            number = 0;
            break;
        }
        return number;
    }

   /// <summary>
   /// Unknown package types are ignored without any log, unlike the package helpers in Contant.
   /// </summary>
   public void SetExtraPackageNumber(E_PackageType type, int number) {
        switch (type) {
            case E_PackageType.stone:
            ExtraNumber_stone = number;
            break;

            case E_PackageType.glasses:
            ExtraNumber_glasses = number;
            break;


            case E_PackageType.safecover:
            ExtraNumber_safecover = number;
            break;


            case E_PackageType.clothing:
            ExtraNumber_clothing = number;
            break;


            case E_PackageType.part:
            ExtraNumber_part = number;
            break;
        }
    }
    


}
