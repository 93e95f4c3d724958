// Stand-in for the engine's Social API (UnityEngine.Social, UnityEngine.SocialPlatforms and
// UnityEngine.SocialPlatforms.GameCenter) as a sign-in service that never signs in: the local user is
// not authenticated, Authenticate answers false, and reporting a score or an achievement calls back
// false and prints that the user is not signed in.
using System;

namespace UnityEngine.SocialPlatforms
{
    public enum UserState { Online, OnlineAndAway, OnlineAndBusy, Offline, Playing }

    public enum TimeScope { Today, Week, AllTime }

    public interface IUserProfile
    {
        string userName { get; }
        string id { get; }
        bool isFriend { get; }
        UserState state { get; }
    }

    public interface ILocalUser : IUserProfile
    {
        void Authenticate(Action<bool> callback);
        void Authenticate(Action<bool, string> callback);
        void LoadFriends(Action<bool> callback);
        IUserProfile[] friends { get; }
        bool authenticated { get; }
        bool underage { get; }
    }

    public interface ISocialPlatform
    {
        ILocalUser localUser { get; }
        void ReportScore(long score, string board, Action<bool> callback);
        void ReportProgress(string achievementID, double progress, Action<bool> callback);
        void ShowAchievementsUI();
        void ShowLeaderboardUI();
        void Authenticate(ILocalUser user, Action<bool> callback);
    }

    /// <summary>The stand-in platform: nobody is signed in.</summary>
    public class SignedOutPlatform : ISocialPlatform
    {
        sealed class LocalUser : ILocalUser
        {
            public string userName => "";
            public string id => "0";
            public bool isFriend => false;
            public UserState state => UserState.Offline;
            public IUserProfile[] friends => new IUserProfile[0];
            public bool authenticated => false;
            public bool underage => false;

            public void Authenticate(Action<bool> callback)
            {
                StandIn.Engine.Log("Social: sign-in failed, the user is not signed in (stand-in)");
                callback?.Invoke(false);
            }

            public void Authenticate(Action<bool, string> callback)
            {
                StandIn.Engine.Log("Social: sign-in failed, the user is not signed in (stand-in)");
                callback?.Invoke(false, "The user is not signed in.");
            }

            public void LoadFriends(Action<bool> callback) => callback?.Invoke(false);
        }

        readonly LocalUser user = new LocalUser();
        public ILocalUser localUser => user;

        public void ReportScore(long score, string board, Action<bool> callback)
        {
            StandIn.Engine.Log("Social: score " + score + " for " + board + " not reported: the user is not signed in");
            callback?.Invoke(false);
        }

        public void ReportProgress(string achievementID, double progress, Action<bool> callback)
        {
            StandIn.Engine.Log("Social: progress " + progress.ToString(System.Globalization.CultureInfo.InvariantCulture) + " for " + achievementID + " not reported: the user is not signed in");
            callback?.Invoke(false);
        }

        public void ShowAchievementsUI() => StandIn.Engine.Log("Social: achievements UI not shown: the user is not signed in");
        public void ShowLeaderboardUI() => StandIn.Engine.Log("Social: leaderboard UI not shown: the user is not signed in");
        public void Authenticate(ILocalUser user, Action<bool> callback) => user.Authenticate(callback);
    }
}

namespace UnityEngine.SocialPlatforms.GameCenter
{
    public class GameCenterPlatform : SignedOutPlatform
    {
        public static void ShowDefaultAchievementCompletionBanner(bool value) { }
        public static void ShowLeaderboardUI(string leaderboardID, TimeScope timeScope)
            => StandIn.Engine.Log("Social: leaderboard " + leaderboardID + " not shown: the user is not signed in");
        public static void ResetAllAchievements(Action<bool> callback) => callback?.Invoke(false);
    }
}

namespace UnityEngine
{
    using UnityEngine.SocialPlatforms;

    public static class Social
    {
        static ISocialPlatform active;

        public static ISocialPlatform Active
        {
            get { return active ?? (active = new SignedOutPlatform()); }
            set { active = value; }
        }

        public static ILocalUser localUser => Active.localUser;
        public static void ReportScore(long score, string board, Action<bool> callback) => Active.ReportScore(score, board, callback);
        public static void ReportProgress(string achievementID, double progress, Action<bool> callback) => Active.ReportProgress(achievementID, progress, callback);
        public static void ShowAchievementsUI() => Active.ShowAchievementsUI();
        public static void ShowLeaderboardUI() => Active.ShowLeaderboardUI();
    }
}
