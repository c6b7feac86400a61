/*
 * Ad loader client contract: one load call taking an AdRequest, and events for a loaded custom
 * native ad or failure.
 */
using System;

namespace GoogleMobileAds.Common
{
    using GoogleMobileAds.Api;

    // An ad loader.
    public interface IAdLoaderClient
    {
        event EventHandler<CustomNativeEventArgs> OnCustomNativeTemplateAdLoaded;

        event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

        // Loads an ad.
        void LoadAd(AdRequest request);
    }
}
