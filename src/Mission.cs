/*
 * Drives one mission panel. Init reads the player's current mission id and its table row, checks
 * progress by mission type, and writes a localized description with a green or red counter, the
 * complete icon and the button text. OpenDialog previews rewards only when isComplete is true.
 * GetMissionReward grants the JSON reward, advances and saves the id, and runs Init again to show
 * the next mission. The check helpers also fill EquipmentCount and StoneCount, which Init reads
 * right after calling them.
 */
using DG.Tweening;
using EasyExcelGenerated;
using MiniJSON;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Mission : MonoBehaviour {
    public int CurrentMissionId;
    public Text MissionDesc;
    public Text BtnText;
    public GameObject MissionCompleteIcon;
    public GameObject ArrowRight;
    public GameObject ArrowLeft;

    public RectTransform self;

    public GameObject RewardDialog;
    public Image reward1Img;
    public Text reward1Count;
    public GameObject Reward2;
    public Image reward2Img;
    public Text reward2Count;

    /// <summary>
    /// Row for CurrentMissionId, set by Init and later read by OpenDialog and GetMissionReward.
    /// </summary>
    private mission mission;
    /// <summary>
    /// Result of the last type check in Init; it gates both OpenDialog and the complete icon.
    /// </summary>
    private bool isComplete;
    private int EquipmentCount;
    private int StoneCount;

    // Use this for initialization
    void Start() {
    }

    private void OnEnable() {
        Init();


    }


    public void Init() {
        CurrentMissionId = PlayerDataInfo.me.GetMissionID();
        mission = StaticDataHelper.me.GetMissionData(CurrentMissionId);
        // No table row for this id (for example past the last mission) leaves a blank description
        // and clears isComplete; the button text keeps its previous value.
        if (mission == null) {
            MissionDesc.text = "";
            isComplete = false;
            return;
        }


        // Each type sets isComplete and the counter text. A type outside 1 to 6 leaves both as the
        // previous Init left them.
        switch (mission.MissionType) {
            case 1:
                // Type 1 compares the number of passed levels with LevelId: 7 passed against
                // LevelId 10 shows a red (7/10).
                isComplete = PasslevelCheck(mission.LevelId);
                if (isComplete) {
                    MissionDesc.text = GUtil.GetLanguageString(mission.Desc) + " <color=green>(" + PlayerDataInfo.me.PassLevelNumber + "/" + mission.LevelId + ")</color>";
                } else {
                    MissionDesc.text = GUtil.GetLanguageString(mission.Desc) + " <color=red>(" + PlayerDataInfo.me.PassLevelNumber + "/" + mission.LevelId + ")</color>";
                }
                break;
            case 2:
                isComplete = GunLevlCheck(mission.Guntype, mission.Level);
                if (isComplete) {
                    MissionDesc.text = GUtil.GetLanguageString(mission.Desc) + " <color=green>(" + Datapool.me.GetGunLevel(mission.Guntype) + "/" + mission.Level + ")</color>";
                } else {
                    MissionDesc.text = GUtil.GetLanguageString(mission.Desc) + " <color=red>(" + Datapool.me.GetGunLevel(mission.Guntype) + "/" + mission.Level + ")</color>";
                }
                break;
            case 3:
                // Type 3 has no count, so the counter is fixed at 1/1 or 0/1.
                isComplete = GunEquiStoneCheck(mission.Guntype, mission.StoneType);
                if (isComplete) {
                    MissionDesc.text = GUtil.GetLanguageString(mission.Desc) + " <color=green>(1/1)</color>";
                } else {
                    MissionDesc.text = GUtil.GetLanguageString(mission.Desc) + " <color=red>(0/1)</color>";
                }
                break;
            case 4:
                // Type 4 shows how many bag items qualified, so two matching pieces show (2/1).
                isComplete = CheckHaveEquipment(mission.EquipType, mission.Star, mission.Level);
                if (isComplete) {
                    MissionDesc.text = GUtil.GetLanguageString(mission.Desc) + " <color=green>(" + EquipmentCount + "/1)</color>";
                } else {
                    MissionDesc.text = GUtil.GetLanguageString(mission.Desc) + " <color=red>(0/1)</color>";
                }
                break;
            case 5:
                isComplete = CheckHaveStone(mission.StoneType, mission.Star);
                if (isComplete) {
                    MissionDesc.text = GUtil.GetLanguageString(mission.Desc) + " <color=green>(" + StoneCount + "/1)</color>";
                } else {
                    MissionDesc.text = GUtil.GetLanguageString(mission.Desc) + " <color=red>(0/1)</color>";
                }
                break;
            case 6:
                // Type 6 compares PassLevel5Num with NeedNum, while the target shown in the text
                // is the literal 2.
                isComplete = PassLevel5Num(mission.NeedNum);
                if (isComplete) {
                    MissionDesc.text = GUtil.GetLanguageString(mission.Desc) + " <color=green>(2/2)</color>";
                } else {
                    MissionDesc.text = GUtil.GetLanguageString(mission.Desc) + " <color=red>(" + Datapool.me.PassLevel5Num + "/2)</color>";
                }
                break;
        }

        // The button text and the complete icon follow the result of the check above; 1125 and
        // 1126 are localization keys.
        if (isComplete) {
            MissionCompleteIcon.SetActive(true);
            BtnText.text = GUtil.GetLanguageString(1125);
        } else {
            MissionCompleteIcon.SetActive(false);
            BtnText.text = GUtil.GetLanguageString(1126);
        }
    }

    /// <summary>
    /// Only a completed mission opens the reward dialog; otherwise the message with key 1129 is
    /// shown.
    /// </summary>
    public void OpenDialog() {
        if (isComplete) {
            reward1Img.sprite = Resources.Load<Sprite>(mission.Reward1Path);
            reward1Img.SetNativeSize();
            reward1Count.text = mission.Reward1Num.ToString();

            // The table marks a missing second reward with the literal text null, which hides the
            // second slot.
            if (!mission.Reward2Path.Equals("null")) {
                reward2Img.sprite = Resources.Load<Sprite>(mission.Reward2Path);
                reward2Img.SetNativeSize();
                reward2Count.text = mission.Reward2Num.ToString();
                Reward2.SetActive(true);
            } else {
                Reward2.SetActive(false);
            }

            RewardDialog.SetActive(true);
        } else {
            Startup.me.ShowMessage(GUtil.GetLanguageString(1129));
        }
    }

    public void CloseDialog() {
        RewardDialog.SetActive(false);
    }

    /// <summary>
    /// 领取任务奖励
    /// </summary>
    public void GetMissionReward() {
        // The reward is granted for the current row before the id advances. SetMissionID must run
        // before Init, because Init reads the id back from PlayerDataInfo. GiveGoods has already
        // flushed once, so the final Flush is what saves the new mission id.
        GiveGoods(mission.Reward);
        CurrentMissionId++;
        PlayerDataInfo.me.SetMissionID(CurrentMissionId);
        Init();
        RewardDialog.SetActive(false);
        Pref3.Flush();
    }


    public void MoveUI() {
        // The direction depends on whether the panel sits exactly at x 0. From 0 it slides to 765
        // over half a second and swaps the arrows; from any other position it slides back to 0.
        if (self.anchoredPosition.x == 0) {
            self.DOAnchorPosX(765, 0.5f);
            ArrowRight.SetActive(false);
            ArrowLeft.SetActive(true);
        } else {
            self.DOAnchorPosX(0, 0.5f);
            ArrowRight.SetActive(true);
            ArrowLeft.SetActive(false);
        }
    }
    #region 任务条件检测
    private bool PasslevelCheck(int levelId) {
        if (PlayerDataInfo.me.PassLevelNumber >= levelId) {
            return true;
        }
        return false;
    }

    private bool GunLevlCheck(int gunId, int targetLevel) {
        if (Datapool.me.GetGunLevel(gunId) >= targetLevel) {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Only slots 1 to 3 are read, and any other stone type leaves the string null and counts as
    /// not equipped. A slot counts as filled when its string is non-empty.
    /// </summary>
    private bool GunEquiStoneCheck(int gunId, int stoneType) {
        GunDataInfo gun = Datapool.me.GetGunData(gunId);
        string stoneTypeStr = null;
        switch (stoneType) {
            case 1:
                stoneTypeStr = gun.Solt1;
                break;
            case 2:
                stoneTypeStr = gun.Solt2;
                break;
            case 3:
                stoneTypeStr = gun.Solt3;
                break;
        }
        if (!string.IsNullOrEmpty(stoneTypeStr)) {
            return true;
        }
        return false;
    }


    /// <summary>
    /// Counts bag items of the package type cast from EquipType whose level and quality both reach
    /// the targets. With targets level 5 and star 3, an item at level 6 with quality 2 is skipped.
    /// </summary>
    private bool CheckHaveEquipment(int EquipType, int star, int level) {
        EquipmentCount = 0;
        List<PackageItemData> list = Datapool.me.GetPackItemList((E_PackageType)EquipType);
        for (int i = 0; i < list.Count; i++) {
            if (list[i].equipment.Level >= level && list[i].equipment.Quality >= star) {
                EquipmentCount++;
            }
        }
        if (EquipmentCount > 0) {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Counts stones of exactly the given type with at least the given star, and keeps the count
    /// for Init's counter.
    /// </summary>
    private bool CheckHaveStone(int StoneType, int star) {
        StoneCount = 0;
        List<PackageItemData> list = Datapool.me.GetPackItemList(E_PackageType.stone);
        for (int i = 0; i < list.Count; i++) {
            if (list[i].store.StoneType == StoneType
                && list[i].store.Star >= star) {
                StoneCount++;
            }
        }
        if (StoneCount > 0) {
            return true;
        }
        return false;
    }

    private bool PassLevel5Num(int num) {
        if (Datapool.me.PassLevel5Num >= num) {
            return true;
        }
        return false;
    }
    #endregion
    #region 领取
    /// <summary>
    /// Reads a JSON object with optional keys coin, coin2 and part; coin amounts of zero or less
    /// are skipped with no message. Each part entry holds an id and a number. Ids 1 to 3 add to the
    /// three upgrade-part counters, and any other id goes into the part bag, named from its table
    /// row.
    /// </summary>
    public void GiveGoods(string json) {
        Dictionary<string, object> dict = Json.Deserialize(json) as Dictionary<string, object>;

        if (dict.ContainsKey("coin")) {
            int cost = System.Convert.ToInt32(dict["coin"]);
            if (cost > 0) {
                Datapool.me.Coin = Datapool.me.Coin + cost;
                Startup.me.ShowMessage(GUtil.GetLanguageString(21) + cost + GUtil.GetLanguageString(381));
            }
        }
        if (dict.ContainsKey("coin2")) {
            int cost = System.Convert.ToInt32(dict["coin2"]);
            if (cost > 0) {
                Datapool.me.Coin2 = Datapool.me.Coin2 + cost;
                Startup.me.ShowMessage(GUtil.GetLanguageString(382) + GUtil.GetLanguageString(384) + cost + GUtil.GetLanguageString(381));
            }
        }

        if (dict.ContainsKey("part")) {
            var lst = dict["part"] as List<object>;
            for (int i = 0; i < lst.Count; i++) {
                var dict1 = lst[i] as Dictionary<string, object>;
                int id = System.Convert.ToInt32(dict1["id"]);
                int num = System.Convert.ToInt32(dict1["number"]);

                switch (id) {
                    case 1:
                        Datapool.me.UpdatePart1 += num;
                        Startup.me.ShowMessage(GUtil.GetLanguageString(382) + GUtil.GetLanguageString(271) + num + GUtil.GetLanguageString(381));
                        break;
                    case 2:
                        Datapool.me.UpdatePart2 += num;
                        Startup.me.ShowMessage(GUtil.GetLanguageString(382) + GUtil.GetLanguageString(285) + num + GUtil.GetLanguageString(381));
                        break;
                    case 3:
                        Datapool.me.UpdatePart3 += num;
                        Startup.me.ShowMessage(GUtil.GetLanguageString(382) + GUtil.GetLanguageString(329) + num + GUtil.GetLanguageString(381));
                        break;
                    default:
                        Part partdata = StaticDataHelper.me.GetPartData(id);
                        Datapool.me.AddPackageItem(E_PackageType.part, id, num);
                        Startup.me.ShowMessage(GUtil.GetLanguageString(382) + GUtil.GetLanguageString(partdata.Name) + num + GUtil.GetLanguageString(381));
                        break;
                }
            }
        }
        // Saves the changed currency and part counts.
        Pref3.Flush();
    }
    #endregion
}
