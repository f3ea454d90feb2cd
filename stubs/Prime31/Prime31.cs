// Stand-in for the Prime31 AdMob and Play Game Services plug-ins (not served here): no network and no
// sign-in; it answers ads with a blank interstitial and keeps achievements and scores in memory.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Prime31
{
    public static class AdMob
    {
        public static event Action interstitialReceivedAdEvent;
        public static event Action<string> interstitialFailedToReceiveAdEvent;

        public static void requestInterstital(string androidUnitId, string iosUnitId)
        {
            Engine.Log("ad: interstitial requested");
            interstitialReceivedAdEvent?.Invoke();
        }

        public static void displayInterstital() { Engine.Log("ad: blank interstitial shows"); }
    }

    public static class PlayGameServices
    {
        public static bool signedin;
        public static List<string> achievements = new List<string>();
        public static Dictionary<string, List<long>> scores = new Dictionary<string, List<long>>();

        public static void attemptSilentAuthentication() { signedin = true; }

        public static void unlockAchievement(string achievementId, bool showsCompletionNotification)
        {
            if (!achievements.Contains(achievementId)) achievements.Add(achievementId);
        }

        public static void submitScore(string leaderboardId, long score, string metadata)
        {
            if (!scores.ContainsKey(leaderboardId)) scores[leaderboardId] = new List<long>();
            scores[leaderboardId].Add(score);
        }

        /// <summary>Answers with the rank of the latest score submitted to the leaderboard and the number of scores.</summary>
        public static void loadPlayerRank(string leaderboardId, Action<int, int> rankLoadedEvent)
        {
            var list = scores[leaderboardId];
            rankLoadedEvent(1 + list.Count(s => s > list[list.Count - 1]), list.Count);
        }

        public static void showAchievements() { Engine.Log("achievements: " + string.Join(", ", achievements)); }

        public static void showLeaderboards()
        {
            Engine.Log("leaderboards: " + string.Join("; ", scores.Select(p => p.Key + " " + string.Join(", ", p.Value.OrderByDescending(s => s)))));
        }
    }
}
