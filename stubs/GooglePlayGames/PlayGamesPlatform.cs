// Stand-in for the Google Play Games plug-in (the part not in src/GooglePlayGames): the platform
// that Social forwards to, and its clients. Sign-in succeeds as a local player; scores,
// achievements and the cloud slots are kept in memory and traced. No Google service is contacted.
using System;
using System.Collections.Generic;
using System.Linq;
using GooglePlayGames.BasicApi;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames.BasicApi
{
    public interface OnStateLoadedListener
    {
        void OnStateSaved(bool success, int slot);
        void OnStateLoaded(bool success, int slot, byte[] data);
    }

    public interface IPlayGamesClient
    {
        void Authenticate(Action<bool> callback);
        bool IsAuthenticated();
        void SignOut();
        string GetUserDisplayName();
        void SubmitScore(string leaderboardId, long score, Action<bool> callback);
        void UnlockAchievement(string achievementId, Action<bool> callback);
        IAchievement[] GetAchievements();
        void ShowAchievementsUI();
        void ShowLeaderboardUI(string leaderboardId);
        void UpdateState(int slot, byte[] data, OnStateLoadedListener listener);
        void LoadState(int slot, OnStateLoadedListener listener);
    }

    /// <summary>The client of the editor, where no Play Games service runs: sign-in fails.</summary>
    public class DummyClient : IPlayGamesClient
    {
        public void Authenticate(Action<bool> callback) => callback?.Invoke(false);
        public bool IsAuthenticated() => false;
        public void SignOut() { }
        public string GetUserDisplayName() => "";
        public void SubmitScore(string leaderboardId, long score, Action<bool> callback) => callback?.Invoke(false);
        public void UnlockAchievement(string achievementId, Action<bool> callback) => callback?.Invoke(false);
        public IAchievement[] GetAchievements() => new IAchievement[0];
        public void ShowAchievementsUI() { }
        public void ShowLeaderboardUI(string leaderboardId) { }
        public void UpdateState(int slot, byte[] data, OnStateLoadedListener listener) => listener?.OnStateSaved(false, slot);
        public void LoadState(int slot, OnStateLoadedListener listener) => listener?.OnStateLoaded(false, slot, null);
    }
}

namespace GooglePlayGames.Android
{
    /// <summary>The device client: a local player, with scores, achievements and slots in memory.</summary>
    public class AndroidClient : IPlayGamesClient
    {
        bool signedIn;
        public readonly Dictionary<string, long> Scores = new Dictionary<string, long>();
        public readonly HashSet<string> Unlocked = new HashSet<string>();
        readonly Dictionary<int, byte[]> slots = new Dictionary<int, byte[]>();

        public void Authenticate(Action<bool> callback)
        {
            signedIn = true;
            Console.WriteLine("[games] signed in as Local Player");
            callback?.Invoke(true);
        }
        public bool IsAuthenticated() => signedIn;
        public void SignOut() { signedIn = false; Console.WriteLine("[games] signed out"); }
        public string GetUserDisplayName() => signedIn ? "Local Player" : "";

        public void SubmitScore(string leaderboardId, long score, Action<bool> callback)
        {
            if (signedIn && (!Scores.TryGetValue(leaderboardId, out var best) || score > best)) Scores[leaderboardId] = score;
            Console.WriteLine($"[games] score {score} -> {leaderboardId}" + (signedIn ? "" : ": not signed in"));
            callback?.Invoke(signedIn);
        }

        public void UnlockAchievement(string achievementId, Action<bool> callback)
        {
            if (signedIn) Unlocked.Add(achievementId);
            Console.WriteLine($"[games] achievement {achievementId}" + (signedIn ? " unlocked" : ": not signed in"));
            callback?.Invoke(signedIn);
        }

        /// <summary>
        /// The array's length is the unlocked count, but every entry is null, whereas the real
        /// plug-in returns achievement objects carrying their ids and states.
        /// </summary>
        public IAchievement[] GetAchievements() => new IAchievement[Unlocked.Count];
        public void ShowAchievementsUI() => Console.WriteLine($"[games] achievements list: {Unlocked.Count} unlocked");
        public void ShowLeaderboardUI(string leaderboardId) =>
            Console.WriteLine("[games] leaderboards: " + (leaderboardId ?? string.Join(", ", Scores.Select(s => s.Key + " " + s.Value))));

        public void UpdateState(int slot, byte[] data, OnStateLoadedListener listener)
        {
            if (signedIn) slots[slot] = (byte[])data.Clone();
            Console.WriteLine($"[games] cloud slot {slot}: {data.Length} bytes" + (signedIn ? " saved" : ": not signed in"));
            listener?.OnStateSaved(signedIn, slot);
        }

        public void LoadState(int slot, OnStateLoadedListener listener)
        {
            bool found = signedIn && slots.ContainsKey(slot);
            Console.WriteLine($"[games] cloud slot {slot}: " + (found ? "loaded" : "nothing to load"));
            listener?.OnStateLoaded(found, slot, found ? slots[slot] : null);
        }
    }
}

namespace GooglePlayGames
{
    /// <summary>The Social platform of Play Games; Activate makes it Social.Active.</summary>
    public class PlayGamesPlatform : ISocialPlatform
    {
        static PlayGamesPlatform instance;
        readonly IPlayGamesClient client = PlayGamesClientFactory.GetPlatformPlayGamesClient();
        readonly LocalUser user;

        PlayGamesPlatform() { user = new LocalUser(client); }

        public static PlayGamesPlatform Instance => instance ??= new PlayGamesPlatform();

        public static PlayGamesPlatform Activate()
        {
            Social.Active = Instance;
            return Instance;
        }

        public ILocalUser localUser => user;
        public void SignOut() => client.SignOut();
        public void ReportScore(long score, string board, Action<bool> callback) => client.SubmitScore(board, score, callback);
        public void ReportProgress(string id, double progress, Action<bool> callback)
        {
            if (progress >= 100) client.UnlockAchievement(id, callback);
            else callback?.Invoke(client.IsAuthenticated());
        }
        public void LoadAchievements(Action<IAchievement[]> callback) => callback(client.GetAchievements());
        public void LoadAchievementDescriptions(Action<IAchievementDescription[]> callback) => callback(new IAchievementDescription[0]);
        public void ShowAchievementsUI() => client.ShowAchievementsUI();
        public void ShowLeaderboardUI() => client.ShowLeaderboardUI(null);
        public void ShowLeaderboardUI(string leaderboardId) => client.ShowLeaderboardUI(leaderboardId);
        public void UpdateState(int slot, byte[] data, OnStateLoadedListener listener) => client.UpdateState(slot, data, listener);
        public void LoadState(int slot, OnStateLoadedListener listener) => client.LoadState(slot, listener);

        class LocalUser : ILocalUser
        {
            readonly IPlayGamesClient client;
            public LocalUser(IPlayGamesClient client) { this.client = client; }
            public void Authenticate(Action<bool> callback) => client.Authenticate(callback);
            public bool authenticated => client.IsAuthenticated();
            public string userName => client.GetUserDisplayName();
        }
    }
}
