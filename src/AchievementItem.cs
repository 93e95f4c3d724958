/*
 * Drives one achievement row in the UI. It builds an ID from AchievementType and the player's
 * saved level for that type, looks up the matching record, and shows that record's icon, name,
 * description, diamond reward and progress. OnEnable runs the steps in a fixed order:
 * ComposeAchievementId fills the achievement field, then CheckAchievementIsLevelUp compares the
 * live counter from GetAchievementData with the record's NextLevelNum to switch between the Award
 * and GetButton objects, and then Init fills the texts. Claiming through GetButtonClick raises the
 * saved level, pays out the diamonds and repeats the same steps for the next level.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class AchievementItem : MonoBehaviour
{
    //成就等级图片
    public Image MedalIcon;

    //进度条
    public Image ProgressBar;

    //成就等级名字
    public Text AchievementLevelName;

    //当前数量
    public Text CurrentNum;

    //达成条件数量
    public Text NextLevelNum;

    //成就描述
    public Text AchievementDesc;

    //领取奖励按钮
    public GameObject Award;

    //红色领取按钮
    public GameObject GetButton;

    //钻石数量
    public Text DimondNum;

    //领取按钮上的钻石数量
    public Text ButtonText;

    //成就类型 对应道具表 编号   
    public int AchievementType;

    /// <summary>
    /// Record for the current level of this type. It stays null when the lookup finds nothing, and
    /// Init and CheckAchievementIsLevelUp then leave the UI untouched.
    /// </summary>
    private EasyExcelGenerated.achievement achievement;
    /// <summary>
    /// Composed as 800000 + AchievementType * 100 + level; for type 3 at level 2 that is 800000 +
    /// 300 + 2 = 800302.
    /// </summary>
    private int achievementID;
    /// <summary>
    /// Kept as float so that the progress fill in Init divides as floating point and not as integer
    /// division.
    /// </summary>
    private float currentNum;

    public void OnEnable()
    {
        // Must run first, because the other two calls read the achievement field it sets.
        // Recomposing on every enable picks up the current saved level.
        ComposeAchievementId();
        CheckAchievementIsLevelUp();
        Init();
    }

    public void Init()
    {
        // With no record, the previous texts and sprite stay as they were.
        if (achievement == null)
        {
            return;
        }
        MedalIcon.sprite = Resources.Load<Sprite>(achievement.IconPath);
        AchievementLevelName.text = GUtil.GetLanguageString(achievement.Name);
        AchievementDesc.text = GUtil.GetLanguageString(achievement.Desc);

        DimondNum.text = achievement.DimondNum.ToString();
        ButtonText.text = achievement.DimondNum.ToString();

        // Counter from GetAchievementData; any type outside 1–15 reads as 0.
        currentNum = GetAchievementData();
        CurrentNum.text = currentNum.ToString();
        NextLevelNum.text = achievement.NextLevelNum.ToString();
        // Fill ratio: 30 toward a NextLevelNum of 100 gives 0.3. A counter past the goal gives a
        // value above 1, which Image.fillAmount clamps to 1.
        ProgressBar.fillAmount = currentNum / achievement.NextLevelNum;
    }

    // Use this for initialization
    void Start()
    {
    }

    /// <summary>
    /// 组装成 ID //80+类型+等级
    /// </summary>
    void ComposeAchievementId()
    {
        int id = 800000;
        int typr = AchievementType * 100;
        // The level comes from saved player data, so the same component maps to a different record
        // after each claim.
        int level = PlayerDataInfo.me.GetAchievementLevel(AchievementType);
        achievementID = id + typr + level;

        achievement = StaticDataHelper.me.GetAchievementData(achievementID);
    }

    /// <summary>
    /// 是否达成成就
    /// </summary>
    public void CheckAchievementIsLevelUp()
    {
        if (achievement == null)
        {
            // Composes the ID once more; if the lookup still returns null there is nothing to
            // check.
            ComposeAchievementId();
            if (achievement == null)
            {
                return;
            }
        }

        int nextNum = achievement.NextLevelNum;
        int num = GetAchievementData();
        // Reached when the counter meets or passes the goal; the claim button is then shown in
        // place of Award.
        if (num >= nextNum)
        {
            Award.SetActive(false);
            GetButton.SetActive(true);
            // isShowIcon is one shared flag on the achievement panel, and every item's check
            // overwrites it, so after several items run it holds the result of whichever ran last.
            Startup.me.UI_Achievement.isShowIcon = true;
            // Reports the completion each time this branch is taken, including repeat enables
            // before the reward is claimed.
            SetTDEvent();
        }
        else
        {
            Startup.me.UI_Achievement.isShowIcon = false;
            Award.SetActive(true);
            GetButton.SetActive(false);
        }
    }

    /// <summary>
    /// 领取奖励
    /// </summary>
    public void GetButtonClick()
    {
        int nowIconLevel = PlayerDataInfo.me.GetAchievementLevel(AchievementType);
        // Levels stop at 9. Once level 9 is reached, the else branch hides both the Award and
        // GetButton objects.
        if (nowIconLevel < 9)
        {
            nowIconLevel++;
            PlayerDataInfo.me.SetAchievementLevel(AchievementType, nowIconLevel);

            //设置记分牌
            GameCenterManager.me.SetAchievementLeaderboard(AchievementType, nowIconLevel);

            Startup.me.ShowMessage(GUtil.GetLanguageString(382) + achievement.DimondNum.ToString() + GUtil.GetLanguageString(381) + GUtil.GetLanguageString(384));
            Startup.me.CoinEffectController.ShowCoinEffect(2);

            // Pays the reward of the level just completed. This must happen before
            // ComposeAchievementId swaps achievement to the next level's record, or the next
            // level's DimondNum would be paid.
            Datapool.me.Coin2 += achievement.DimondNum;

            ComposeAchievementId();

            // Called after both the saved level and Coin2 have changed.
            Pref3.Flush();

            // Rechecks against the new level's goal, so if the counter already meets it the claim
            // button stays visible for another claim.
            CheckAchievementIsLevelUp();
            Init();
        }
        else
        {
            Award.SetActive(false);
            GetButton.SetActive(false);
        }
    }

    /// <summary>
    /// 根据成就类型 计算成就当前数量
    /// </summary>
    private int GetAchievementData()
    {
        // Maps each type number to the live value it is measured by: 1–9 read counters on Datapool
        // or PlayerDataInfo, and 10–15 read gun levels through GetGunLevel.
        switch (AchievementType)
        {
            case 1:
                return Datapool.me.PassRoomNum;
            case 2:
                return Datapool.me.KillEnemyCount;
            case 3:
                return Datapool.me.GetCoin;
            case 4:
                return Datapool.me.KillBossCount;
            case 5:
                return Datapool.me.CollectEquiment;
            case 6:
                return Datapool.me.DecomposeStoneCount;
            case 7:
                return Datapool.me.DeathCount;
            case 8:
                return PlayerDataInfo.me.PassLevelNumber;
            case 9:
                return Datapool.me.OpenBoxCount;
            case 10:
                return Datapool.me.GetGunLevel(E_BulletID.F_Shotgun);
            case 11:
                return Datapool.me.GetGunLevel(E_BulletID.F_Arrow);
            case 12:
                return Datapool.me.GetGunLevel(E_BulletID.F_Rocket);
            case 13:
                return Datapool.me.GetGunLevel(E_BulletID.F_Hope);
            case 14:
                return Datapool.me.GetGunLevel(E_BulletID.F_Laser);
            case 15:
                return Datapool.me.GetGunLevel(E_BulletID.F_Langzi);
            default:
                return 0;
        }
    }

    /// <summary>
    /// Sends an English mission name with the current counter value to TDGAMission.OnCompleted;
    /// types without a case send nothing.
    /// </summary>
    void SetTDEvent()
    {
        switch (AchievementType)
        {
            case 1:
                TDGAMission.OnCompleted(string.Format("Through {0} Rooms", Datapool.me.PassRoomNum.ToString()));
                break;
            case 2:
                TDGAMission.OnCompleted(string.Format("Kill {0} Enemies", Datapool.me.KillEnemyCount.ToString()));
                break;
            case 3:
                TDGAMission.OnCompleted(string.Format("Get {0} Coins", Datapool.me.GetCoin.ToString()));
                break;
            case 4:
                TDGAMission.OnCompleted(string.Format("Kill {0} Bosses", Datapool.me.KillBossCount.ToString()));
                break;
            case 5:
                TDGAMission.OnCompleted(string.Format("Get {0} Equiments", Datapool.me.CollectEquiment.ToString()));
                break;
            case 6:
                TDGAMission.OnCompleted(string.Format("Decompose {0} Stones", Datapool.me.DecomposeStoneCount.ToString()));
                break;
            case 7:
                TDGAMission.OnCompleted(string.Format("{0} Deaths", Datapool.me.DeathCount.ToString()));
                break;
            case 8:
                TDGAMission.OnCompleted(string.Format("Through {0} Levels", PlayerDataInfo.me.PassLevelNumber.ToString()));
                break;
            case 9:
                TDGAMission.OnCompleted(string.Format("Open {0} Boxs", Datapool.me.OpenBoxCount.ToString()));
                break;
            case 10:
                TDGAMission.OnCompleted(string.Format("Shotgun Level {0}", Datapool.me.GetGunLevel(E_BulletID.F_Shotgun).ToString()));
                break;
            case 11:
                TDGAMission.OnCompleted(string.Format("Arrow Level {0}", Datapool.me.GetGunLevel(E_BulletID.F_Arrow).ToString()));
                break;
            case 12:
                TDGAMission.OnCompleted(string.Format("Rocket launche Level {0}", Datapool.me.GetGunLevel(E_BulletID.F_Rocket).ToString()));
                break;
            case 13:
                TDGAMission.OnCompleted(string.Format("Bounce Gun Level {0}", Datapool.me.GetGunLevel(E_BulletID.F_Hope).ToString()));
                break;
            case 14:
                TDGAMission.OnCompleted(string.Format("Laser Gun Level {0}", Datapool.me.GetGunLevel(E_BulletID.F_Laser).ToString()));
                break;
            case 15:
                TDGAMission.OnCompleted(string.Format("Plasma Gun Level {0}", Datapool.me.GetGunLevel(E_BulletID.F_Langzi).ToString()));
                break;
        }
    }
}
