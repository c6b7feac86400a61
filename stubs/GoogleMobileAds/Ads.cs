// Stand-in for the Google Mobile Ads Unity SDK (GoogleMobileAds.Api, AdMob v3): BannerView, AdRequest
// with its Builder, AdSize, RewardBasedVideoAd, Reward, AdFailedToLoadEventArgs and
// CustomNativeEventArgs. AdPosition, Gender and NativeAdType are in src/GoogleMobileAds. The ad
// service is not rebuilt and nothing goes to the network: a banner loads nothing; the reward video
// loads a blank ad at once, and Show plays it to its end on the next frame (OnAdRewarded, then
// OnAdClosed), since Show returns before a video ends.
using System;
using UnityEngine;

namespace GoogleMobileAds.Api
{
    /// <summary>The targeting of an ad request (none here).</summary>
    public sealed class AdRequest
    {
        /// <summary>Builds an AdRequest.</summary>
        public class Builder
        {
            /// <summary>The request.</summary>
            public AdRequest Build() => new AdRequest();
        }
    }

    /// <summary>A banner size.</summary>
    public sealed class AdSize
    {
        /// <summary>The screen-wide banner.</summary>
        public static readonly AdSize SmartBanner = new AdSize();
    }

    /// <summary>A banner. No ad service exists, so it loads and shows nothing.</summary>
    public class BannerView
    {
        /// <summary>A banner for the ad unit p_adUnitId, of size p_adSize, at p_position.</summary>
        public BannerView(string p_adUnitId, AdSize p_adSize, AdPosition p_position)
        {
        }

        /// <summary>Would request an ad; loads nothing.</summary>
        public void LoadAd(AdRequest p_request)
        {
        }

        /// <summary>Removes the banner (there is nothing to remove).</summary>
        public void Destroy()
        {
        }
    }

    /// <summary>What a watched video gives (a blank ad gives nothing in particular).</summary>
    public class Reward : EventArgs
    {
    }

    /// <summary>Why an ad failed to load.</summary>
    public class AdFailedToLoadEventArgs : EventArgs
    {
    }

    /// <summary>A loaded custom native ad.</summary>
    public class CustomNativeEventArgs : EventArgs
    {
    }

    /// <summary>
    /// The shared reward video. LoadAd loads a blank ad at once (OnAdLoaded); Show plays a loaded ad to
    /// its end on the next frame (OnAdRewarded, then OnAdClosed).
    /// </summary>
    public class RewardBasedVideoAd
    {
        private static readonly RewardBasedVideoAd m_instance = new RewardBasedVideoAd();

        private bool m_isLoaded;

        private RewardBasedVideoAd()
        {
        }

        /// <summary>The one reward video.</summary>
        public static RewardBasedVideoAd Instance
        {
            get { return m_instance; }
        }

        /// <summary>Raised when an ad has loaded.</summary>
        public event EventHandler<EventArgs> OnAdLoaded;

        /// <summary>Raised when the ad is closed.</summary>
        public event EventHandler<EventArgs> OnAdClosed;

        /// <summary>Raised when the video was watched to its end.</summary>
        public event EventHandler<Reward> OnAdRewarded;

        /// <summary>Loads a blank ad for p_adUnitId, at once: raises OnAdLoaded.</summary>
        public void LoadAd(AdRequest p_request, string p_adUnitId)
        {
            m_isLoaded = true;
            OnAdLoaded?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>Plays the loaded ad (does nothing when none is loaded). It ends on the next frame.</summary>
        public void Show()
        {
            if (!m_isLoaded)
            {
                return;
            }
            m_isLoaded = false;
            new GameObject("RewardBasedVideoAd").AddComponent<RewardVideoPlayback>().m_ad = this;
        }

        /// <summary>The video has played to its end: raises OnAdRewarded, then OnAdClosed.</summary>
        internal void Finish()
        {
            OnAdRewarded?.Invoke(this, new Reward());
            OnAdClosed?.Invoke(this, EventArgs.Empty);
        }
    }

    /// <summary>
    /// Stand-in only: the playing video, an object that lives for one frame, then ends the ad and
    /// removes itself.
    /// </summary>
    internal class RewardVideoPlayback : MonoBehaviour
    {
        /// <summary>The ad being played.</summary>
        internal RewardBasedVideoAd m_ad;

        /// <summary>Sent by the frame loop on the frame after Show: ends the video.</summary>
        private void Start()
        {
            Destroy(gameObject);
            m_ad.Finish();
        }
    }
}
