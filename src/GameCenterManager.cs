using UnityEngine;

/// <summary>
/// Reports the player's records to the platform leaderboards through the engine's Social API. A
/// report needs a signed-in player; otherwise it is dropped with a log line. Reached through the
/// static me, which makes the manager on first use when no scene object holds one.
/// </summary>
public class GameCenterManager : MonoBehaviour
{
    private static GameCenterManager _me;

    public static GameCenterManager me
    {
        get
        {
            if (_me == null)
            {
                GameObject go = new GameObject("GameCenterManager");
                DontDestroyOnLoad(go);
                _me = go.AddComponent<GameCenterManager>();
            }
            return _me;
        }
    }

    void Awake()
    {
        _me = this;
    }

    /// <summary>
    /// A counter board (0 top score, 1 rooms passed, 2 enemies killed, 3 coins, 4 bosses, 5
    /// equipment, 6 stones decomposed, 7 deaths, 8 levels passed, 9 boxes opened).
    /// </summary>
    public void SetCountLeaderboard(int board, int value)
    {
        ReportScore(value, "count_" + board);
    }

    /// <summary>
    /// The level reached in an achievement type (AchievementItem's type).
    /// </summary>
    public void SetAchievementLeaderboard(int type, int level)
    {
        ReportScore(level, "achievement_" + type);
    }

    public void GunLevelLeaderboard(int gunId, int level)
    {
        ReportScore(level, "gunlevel_" + gunId);
    }

    void ReportScore(long score, string board)
    {
        if (!Social.localUser.authenticated)
        {
            Debug.Log("GameCenter: not signed in, " + board + " = " + score + " not reported");
            return;
        }
        Social.ReportScore(score, board, success =>
        {
            Debug.Log("GameCenter: " + board + " = " + score + (success ? " reported" : " not reported"));
        });
    }
}
