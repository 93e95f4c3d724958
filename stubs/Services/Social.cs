// Stand-in for the engine's Social API (UnityEngine.Social and UnityEngine.SocialPlatforms) as a sign-in
// service that never signs in: the local user is not authenticated, and reporting a score calls back false
// and prints that the user is not signed in.
using System;

namespace UnityEngine.SocialPlatforms
{
    public interface ILocalUser
    {
        bool authenticated { get; }
    }

    public interface ISocialPlatform
    {
        ILocalUser localUser { get; }
        void ReportScore(long score, string board, Action<bool> callback);
    }

    /// <summary>The stand-in platform: nobody is signed in.</summary>
    public class SignedOutPlatform : ISocialPlatform
    {
        sealed class LocalUser : ILocalUser
        {
            public bool authenticated => false;
        }

        readonly LocalUser user = new LocalUser();
        public ILocalUser localUser => user;

        public void ReportScore(long score, string board, Action<bool> callback)
        {
            StandIn.Engine.Log("Social: score " + score + " for " + board + " not reported: the user is not signed in");
            callback?.Invoke(false);
        }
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
    }
}
