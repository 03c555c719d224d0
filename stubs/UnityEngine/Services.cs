// Stand-in for the Unity engine: WWW (this machine has no network: a request ends with an error
// and contacts nothing) and the SocialPlatforms API, which forwards to the active platform.
using System;

namespace UnityEngine
{
    public class WWW
    {
        public readonly string url;
        public WWW(string url) { this.url = url; }
        /// <summary>
        /// Never null here, unlike Unity's WWW, whose error stays null unless the request fails.
        /// </summary>
        public string error => "no network: " + url + " was not contacted";
    }
}

namespace UnityEngine.SocialPlatforms
{
    public interface IUserProfile { string userName { get; } }

    public interface ILocalUser : IUserProfile
    {
        void Authenticate(Action<bool> callback);
        bool authenticated { get; }
    }

    public interface IAchievement { }
    public interface IAchievementDescription { }

    public interface ISocialPlatform
    {
        ILocalUser localUser { get; }
        void ReportScore(long score, string board, Action<bool> callback);
        void ReportProgress(string achievementID, double progress, Action<bool> callback);
        void LoadAchievements(Action<IAchievement[]> callback);
        void LoadAchievementDescriptions(Action<IAchievementDescription[]> callback);
        void ShowAchievementsUI();
        void ShowLeaderboardUI();
    }
}

namespace UnityEngine
{
    using UnityEngine.SocialPlatforms;

    public static class Social
    {
        /// <summary>The active social platform; a plug-in sets it when activated.</summary>
        public static ISocialPlatform Active { get; set; }
        /// <summary>
        /// Active starts null here, so these calls throw until one is set; Unity supplies a default
        /// platform.
        /// </summary>
        public static ILocalUser localUser => Active.localUser;
        public static void ReportScore(long score, string board, Action<bool> callback) => Active.ReportScore(score, board, callback);
        public static void ReportProgress(string id, double progress, Action<bool> callback) => Active.ReportProgress(id, progress, callback);
        public static void LoadAchievements(Action<IAchievement[]> callback) => Active.LoadAchievements(callback);
        public static void LoadAchievementDescriptions(Action<IAchievementDescription[]> callback) => Active.LoadAchievementDescriptions(callback);
        public static void ShowAchievementsUI() => Active.ShowAchievementsUI();
        public static void ShowLeaderboardUI() => Active.ShowLeaderboardUI();
    }

    public class ExecuteInEditMode : Attribute { }
}
