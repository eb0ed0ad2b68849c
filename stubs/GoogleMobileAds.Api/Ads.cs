// Stands in for the mobile ads SDK, an ad service that is not rebuilt: every ad loads at once and is
// printed when shown. The rewarded video ends watched, unless a test says it is closed early
// (RewardBasedVideoAd.closesEarly, internal to the tests).
using System;
using UnityEngine;

namespace GoogleMobileAds.Api
{
    public class AdRequest
    {
        public class Builder
        {
            public AdRequest Build() { return new AdRequest(); }
        }
    }

    public class AdSize
    {
        public static readonly AdSize Banner = new AdSize();
    }

    public class BannerView
    {
        readonly AdPosition position;
        public BannerView(string adUnitId, AdSize size, AdPosition position) { this.position = position; }
        public void LoadAd(AdRequest request) { Engine.Print("ad banner shown at " + position); }
        public void Destroy() { Engine.Print("ad banner removed"); }
    }

    public class InterstitialAd
    {
        bool loaded;
        public InterstitialAd(string adUnitId) { }
        public void LoadAd(AdRequest request) { loaded = true; }
        public bool IsLoaded() { return loaded; }

        public void Show()
        {
            loaded = false;
            Engine.Print("ad full-screen shown");
        }
    }

    public class Reward : EventArgs { }

    public class RewardBasedVideoAd
    {
        internal static bool closesEarly;
        static RewardBasedVideoAd instance;
        bool loaded;
        public event EventHandler<Reward> OnAdRewarded;
        public event EventHandler<EventArgs> OnAdClosed;

        public static RewardBasedVideoAd Instance { get { return instance ?? (instance = new RewardBasedVideoAd()); } }
        public void LoadAd(AdRequest request, string adUnitId) { loaded = true; }
        public bool IsLoaded() { return loaded; }

        public void Show()
        {
            loaded = false;
            Engine.Print("ad rewarded video shown" + (closesEarly ? ", closed early" : ", watched"));
            if (!closesEarly) OnAdRewarded?.Invoke(this, new Reward());
            OnAdClosed?.Invoke(this, EventArgs.Empty);
        }
    }
}
