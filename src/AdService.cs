/*
 * Init creates and loads the three ads, unless ad removal is owned, and keeps them in static
 * fields so the static methods can be called from any scene. ShowVideoAd clears isRewarded before
 * showing the video, and the reward event sets it again. The close event then reloads the video
 * and reads the flag: if it is set, the run resumes in a reloaded GamePlay scene; if not, a pop-up
 * says the video was stopped. A shown interstitial is replaced at once by a newly loaded one.
 */
using UnityEngine;
using GoogleMobileAds.Api;
using System;

/// <summary>
/// Banner, full-screen and rewarded-video ads; it keeps itself alive over scene loads. A rewarded
/// video watched to the end revives the run.
/// </summary>
public class AdService : MonoBehaviour
{
    public static AdService Instance;
    public static int INCENTIVIZE_INTERVAL_COUNT;
    public static int MAX_FREQUENCY_PER_INCENTIVIZE_AD = 3;

    private const string BANNER_ID = "ca-app-pub-banner";
    private const string INTERSTITIAL_ID = "ca-app-pub-interstitial";
    private const string REWARDED_VIDEO_ID = "ca-app-pub-rewarded-video";

    static BannerView banner;
    static InterstitialAd interstitial;
    static RewardBasedVideoAd rewardedVideo;
    /// <summary>
    /// Read only when the video closes, so a close with no reward event before it leaves this
    /// false.
    /// </summary>
    static bool isRewarded;

    void Awake()
    {
        if (Instance == null)
        {
            Instance = this;
            DontDestroyOnLoad(gameObject);
        }
        else
        {
            // A copy that arrives with a later scene load is removed, so Instance stays the first
            // object.
            Destroy(gameObject);
        }
    }

    /// <summary>
    /// Called once the store is ready, so owned ad removal is known.
    /// </summary>
    public void Init()
    {
        // When ad removal is owned, no ad is created, so rewardedVideo stays null and
        // IsVideoAvailable returns false.
        if (IsAdsRemoved())
        {
            return;
        }
        banner = new BannerView(BANNER_ID, AdSize.Banner, AdPosition.Bottom);
        banner.LoadAd(new AdRequest.Builder().Build());

        interstitial = new InterstitialAd(INTERSTITIAL_ID);
        interstitial.LoadAd(new AdRequest.Builder().Build());

        rewardedVideo = RewardBasedVideoAd.Instance;
        rewardedVideo.OnAdRewarded += OnVideoRewarded;
        rewardedVideo.OnAdClosed += OnVideoClosed;
        rewardedVideo.LoadAd(new AdRequest.Builder().Build(), REWARDED_VIDEO_ID);
    }

    public static void ShowVideoAd()
    {
        if (IsVideoAvailable())
        {
            // Cleared so that a reward from an earlier video does not carry over to this one.
            isRewarded = false;
            rewardedVideo.Show();
        }
    }

    public static bool IsVideoAvailable()
    {
        return rewardedVideo != null && rewardedVideo.IsLoaded();
    }

    public static void RemoveAds()
    {
        // Only the banner is removed here; CheckForFullScreenAds holds back interstitials through
        // its own IsAdsRemoved check.
        if (banner != null)
        {
            banner.Destroy();
            banner = null;
        }
    }

    public static void CheckForFullScreenAds()
    {
        if (!IsAdsRemoved() && interstitial != null && interstitial.IsLoaded())
        {
            interstitial.Show();
            // The next interstitial is created and loaded right away, so a later call can find one
            // ready.
            interstitial = new InterstitialAd(INTERSTITIAL_ID);
            interstitial.LoadAd(new AdRequest.Builder().Build());
        }
    }

    static bool IsAdsRemoved()
    {
        // Ad removal counts as owned when the store's balance of the removead item is above zero.
        return IStore.CheckItem(PurchaseID.ItemID.removead.ToString());
    }

    void OnVideoRewarded(object sender, Reward reward)
    {
        isRewarded = true;
    }

    void OnVideoClosed(object sender, EventArgs args)
    {
        // The video is reloaded whatever the outcome, so one is ready for the next offer.
        rewardedVideo.LoadAd(new AdRequest.Builder().Build(), REWARDED_VIDEO_ID);
        if (isRewarded)
        {
            // The run goes on from its score in a fresh GamePlay scene.
            GlobalData.isGameOver = false;
            GlobalData.isInGamePlay = true;
            // Because isInGamePlay is set and isGameOver is cleared, Manage.Start calls StartRun
            // without zeroing GlobalData.score.
            Application.LoadLevel(CONSTANT.GAME_PLAY_SCENE);
        }
        else
        {
            Notification.Notify.ShowPopUP(Localize.Instance.GetTextValue(Localize.GetMemberName(() => Messages.oops)),
                Localize.Instance.GetTextValue(Localize.GetMemberName(() => Messages.video_stopped_by_user)));
        }
    }
}
