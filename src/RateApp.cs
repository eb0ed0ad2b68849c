/*
 * Shows the rate pop-up once, after at least 20 games played. REVIEW_KEY reads 0 when unset, and
 * ShowReview sets it to 1 before showing, so later checks skip the prompt. The total comes from
 * Stat as a string and is parsed, so "20" passes.
 */
using UnityEngine;
using System.Linq.Expressions;

public class RateApp : MonoBehaviour {

    private const string REVIEW_KEY = "reviewKey";
    public static bool isNeedToShow;

    public static void CheckForReviewApp(){
        if (PlayerPrefs.GetInt (REVIEW_KEY) == 0) {
            int totalGamePlayed = int.Parse(Stat.GetTotalGamePlayed ());
            if (totalGamePlayed >= 20) {
                isNeedToShow = true;
                ShowReview ();
            }
        }
    }

    public static void ShowReview(){
        PlayerPrefs.SetInt (REVIEW_KEY, 1);
        Notification.Notify.ShowRatePOPUP (
            Localize.Instance.GetTextValue (Localize.GetMemberName (() => Messages.rate)), 
            Localize.Instance.GetTextValue (Localize.GetMemberName (() => Messages.if_you_like_this_game)));
    }
}
