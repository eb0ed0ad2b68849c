/*
 * Groups compile-time strings: the gameplay scene name, leaderboard and achievement identifiers,
 * and social, rating and store links.
 */
using UnityEngine;

public class CONSTANT {

    // Changable constants for new game
    public const string GAME_PLAY_SCENE = "GamePlay";

    /// <summary>
    /// As consts these are copied into callers at compile time, so changing one requires rebuilding
    /// the code that uses it.
    /// </summary>
    public const string LEADERBOARD_ID = "YOUR_LEADERBOARD_ID";
    public const string ACHIEVEMENT_MILESTONE_2 = "YOUR_ACHIEVEMENT_MILESTONE_2_ID";
    public const string ACHIEVEMENT_MILESTONE_5 = "YOUR_ACHIEVEMENT_MILESTONE_5_ID";
    public const string ACHIEVEMENT_MILESTONE_10 = "YOUR_ACHIEVEMENT_MILESTONE_10_ID";
    public const string ACHIEVEMENT_MILESTONE_20 = "YOUR_ACHIEVEMENT_MILESTONE_20_ID";
    public const string ACHIEVEMENT_MILESTONE_40 = "YOUR_ACHIEVEMENT_MILESTONE_40_ID";
    public const string ACHIEVEMENT_MILESTONE_100 = "YOUR_ACHIEVEMENT_MILESTONE_100_ID";

    // FB
    public const string FB_LIKE = "https://social.example/swipegame/";
    public const string FB_SHARE_LINK = "https://share.example/swipegame";
    public const string FB_INVITE_LINK = "https://share.example/swipegame";
    public const string FB_IMAGE = "https://images.example/swipegame/icon.png";

    /// <summary>
    /// Addresses for the rating page and the developer's store listing.
    /// </summary>
    public const string RATE_APP_URL = "https://store.example/apps/swipegame";
    public const string MORE_GAME_URL = "https://store.example/developer";
}
