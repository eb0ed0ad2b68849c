/*
 * These are static wrappers over the platform's Social API and the Facebook SDK. The score and
 * achievement reports pass empty callbacks, so their results are ignored. Share and invite use
 * localized texts, and their results only go to the log.
 */
using UnityEngine;
using Facebook.Unity;
using System;

/// <summary>
/// Leaderboard and achievements through the Social API, sharing and invites through Facebook.
/// </summary>
public class CloudService
{
    /// <summary>
    /// This array is paired by index with MILESTONE_IDS. It must stay ascending, because SetScore
    /// stops at the first milestone that is not reached.
    /// </summary>
    private static readonly int[] MILESTONES = { 2, 5, 10, 20, 40, 100 };
    private static readonly string[] MILESTONE_IDS = {
        CONSTANT.ACHIEVEMENT_MILESTONE_2, CONSTANT.ACHIEVEMENT_MILESTONE_5, CONSTANT.ACHIEVEMENT_MILESTONE_10,
        CONSTANT.ACHIEVEMENT_MILESTONE_20, CONSTANT.ACHIEVEMENT_MILESTONE_40, CONSTANT.ACHIEVEMENT_MILESTONE_100 };

    public static void Login(Action<bool> onLogin)
    {
        Social.localUser.Authenticate(onLogin);
    }

    /// <summary>
    /// Posts the score and unlocks every milestone it has reached.
    /// </summary>
    public static void SetScore(int score)
    {
        Social.ReportScore(score, CONSTANT.LEADERBOARD_ID, (posted) => { });
        // For a score of 12, the milestones 2, 5 and 10 are reported at 100 percent, and the loop
        // stops at 20.
        for (int i = 0; i < MILESTONES.Length && score >= MILESTONES[i]; i++)
        {
            Social.ReportProgress(MILESTONE_IDS[i], 100.0, (unlocked) => { });
        }
    }

    public static void ShowLeaderBoard()
    {
        Social.ShowLeaderboardUI();
    }

    public static void ShowAchievement()
    {
        Social.ShowAchievementsUI();
    }

    public static void ShareOnFacebook()
    {
        FB.ShareLink(new Uri(CONSTANT.FB_SHARE_LINK),
            Localize.Instance.GetTextValue(Localize.GetMemberName(() => Messages.its_so_addictive)),
            Localize.Instance.GetTextValue(Localize.GetMemberName(() => Messages.download_this_amazing_game)),
            new Uri(CONSTANT.FB_IMAGE), OnShared);
    }

    public static void InviteOnFacebook()
    {
        FB.AppRequest(Localize.Instance.GetTextValue(Localize.GetMemberName(() => Messages.you_must_try)),
            CONSTANT.FB_INVITE_LINK,
            Localize.Instance.GetTextValue(Localize.GetMemberName(() => Messages.shared_title)), OnInvited);
    }

    static void OnShared(IShareResult result)
    {
        // A cancelled share, or one with a non-empty error, is logged as failed.
        Debug.Log(result.Cancelled || !string.IsNullOrEmpty(result.Error) ? "Share failed" : "Shared: " + result.PostId);
    }

    static void OnInvited(IAppRequestResult result)
    {
        Debug.Log(result.Cancelled || !string.IsNullOrEmpty(result.Error) ? "Invite failed" : "Invited: " + result.RequestID);
    }
}
