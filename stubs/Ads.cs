// Stand-ins for the Unity Ads and Google Mobile Ads services: no ad is fetched or shown, a shown ad
// prints one line, and an interstitial load fails, reported at the end of the frame,
// only while InterstitialAd.fill is off.
using System;

namespace UnityEngine.Advertisements
{
    public enum ShowResult { Failed, Skipped, Finished }

    public class ShowOptions
    {
        public Action<ShowResult> resultCallback { get; set; }
    }

    public static class Advertisement
    {
        static bool initialized;

        public static bool isSupported => true;

        public static void Initialize(string gameId, bool testMode) => initialized = true;

        public static void Show(string placementId, ShowOptions showOptions)
        {
            Console.WriteLine("video ad: " + placementId);
            showOptions.resultCallback(initialized ? ShowResult.Finished : ShowResult.Failed);
        }
    }
}

namespace GoogleMobileAds.Api
{
    public static class MobileAds
    {
        public static void Initialize(string appId) { }
    }

    public class AdRequest
    {
        public class Builder
        {
            public Builder TagForChildDirectedTreatment(bool tagForChildDirectedTreatment) => this;

            public AdRequest Build() => new AdRequest();
        }
    }

    public class AdFailedToLoadEventArgs : EventArgs { }

    public class InterstitialAd
    {
        /// <summary>False stands for no network or no fill: each load then fails.</summary>
        public static bool fill = true;

        readonly string adUnitId;
        bool loaded;

        public InterstitialAd(string adUnitId) => this.adUnitId = adUnitId;

        public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

        public void LoadAd(AdRequest request)
        {
            loaded = fill;
            if (!fill)
                UnityEngine.Engine.callbacks.Add(() => OnAdFailedToLoad?.Invoke(this, new AdFailedToLoadEventArgs()));
        }

        public bool IsLoaded() => loaded;

        public void Show()
        {
            Console.WriteLine("interstitial ad: " + adUnitId);
            loaded = false;
        }

        public void Destroy() => loaded = false;
    }
}
