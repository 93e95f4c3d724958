/*
 * Plain record of per-gun values: prefab and UI paths, upgrade and star-up costs, load and reload
 * timings, double-attack figures and description entries. Every member is an auto-property with no
 * logic, so it holds only what its loader assigns.
 */
using UnityEngine;

public class GunLevelInfo {
	public int ID {
		get;
		set;
	}
	public int Star {
		get;
		set;
	}
	public int Level {
		get;
		set;
	}
	public string GunPrefab {
		get;
		set;
	}
	public string GunUIImgPath {
		get;
		set;
	}
	public int UpdateGold {
		get;
		set;
	}
	public int AddStarGold {
		get;
		set;
	}
	public int UpdatePartNumber1 {
		get;
		set;
	}
	public int UpdatePartNumber2 {
		get;
		set;
	}
	public int UpdatePartNumber3 {
		get;
		set;
	}
	/// <summary>
	/// Star-up costs come as four pairs, each AddStarPartN paired with its AddStarPartNNumber.
	/// </summary>
	public int AddStarPart1 {
		get;
		set;
	}
	public int AddStarPart1Number {
		get;
		set;
	}
	public int AddStarPart2 {
		get;
		set;
	}
	public int AddStarPart2Number {
		get;
		set;
	}
	public int AddStarPart3 {
		get;
		set;
	}
	public int AddStarPart3Number {
		get;
		set;
	}
	public int AddStarPart4 {
		get;
		set;
	}
	public int AddStarPart4Number {
		get;
		set;
	}
	public float BaseLoadTime {
		get;
		set;
	}
	public float LoadTimeGunRate {
		get;
		set;
	}
	public float ReLoadTime {
		get;
		set;
	}
	public float DobbleAttackRate {
		get;
		set;
	}
	public float DobbleAttackNumber {
		get;
		set;
	}
	/// <summary>
	/// Desc1 is a string while Desc3 to Desc5 are ints, and there is no Desc2.
	/// </summary>
	public string Desc1 {
		get;
		set;
	}
	public float Desc1Number {
		get;
		set;
	}
	public int Desc3 {
		get;
		set;
	}
	public float Desc3Number {
		get;
		set;
	}
	public int Desc4 {
		get;
		set;
	}
	public float Desc4Number {
		get;
		set;
	}
	public int Desc5 {
		get;
		set;
	}
	public float Desc5Number {
		get;
		set;
	}
}
