/*
 * Handle for one gun, identified only by its id. Every other property reads or writes Datapool.me
 * keyed by that id, so nothing is cached and two handles with the same id always agree. Changing
 * Gunid points the handle at another gun's level, star and stone slots 1 to 3; Has is read-only.
 */
using UnityEngine;

public class GunDataInfo {
	private int gunID;

	public GunDataInfo(int gunid) {
		gunID = gunid;
	}
		
	public int Gunid {
		get {
			return gunID;
		}
		set {
			gunID = value;
		}
	}

	public int Level {
		get {
			return Datapool.me.GetGunLevel (Gunid);
		}
		set {
			Datapool.me.SetGunLevel (Gunid, value);
		}
	}

	public int Star {
		get {
			return Datapool.me.GetGunStar (Gunid);
		}
		set {
			Datapool.me.SetGunStar(Gunid,value);
		}
	}

	public string Solt1 {
		get {
			return Datapool.me.GetGunEquipStoneGUID (Gunid,1);
		}
		set {
			Datapool.me.SetGunEquipStoreGUID (Gunid,1,value);
		}
	}

	public string Solt2 {
		get {
			return Datapool.me.GetGunEquipStoneGUID (Gunid,2);
		}
		set {
			Datapool.me.SetGunEquipStoreGUID (Gunid,2,value);
		}
	}

	public string Solt3 {
		get {
			return Datapool.me.GetGunEquipStoneGUID (Gunid,3);
		}
		set {
			Datapool.me.SetGunEquipStoreGUID (Gunid,3,value);
		}
	}

	public bool Has {
		get {
			return Datapool.me.GetGunHave(Gunid);
		}
	}
}
