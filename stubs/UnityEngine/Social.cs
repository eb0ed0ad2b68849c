// Stands in for Unity's Social API. The sign-in service is not rebuilt: a local player signs in at
// once, and the reports are printed.
using System;

namespace UnityEngine
{
    public class LocalUser
    {
        public bool authenticated;

        public void Authenticate(Action<bool> callback)
        {
            authenticated = true;
            Engine.Print("social signed in");
            callback(true);
        }
    }

    public static class Social
    {
        public static LocalUser localUser = new LocalUser();

        public static void ReportScore(long score, string board, Action<bool> callback)
        {
            Engine.Print("social score " + score + " to " + board);
            callback(localUser.authenticated);
        }

        public static void ReportProgress(string achievementID, double progress, Action<bool> callback)
        {
            Engine.Print("social achievement " + achievementID + " " + progress + "%");
            callback(localUser.authenticated);
        }

        public static void ShowLeaderboardUI() { Engine.Print("social leaderboard shown"); }
        public static void ShowAchievementsUI() { Engine.Print("social achievements shown"); }
    }
}
