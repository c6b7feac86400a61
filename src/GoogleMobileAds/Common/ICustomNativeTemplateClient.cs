using System.Collections.Generic;

namespace GoogleMobileAds.Common
{
    // ICustomNativeTemplateAdClient defines a minimal interface that any CustomNativeTemplateAd client
    // must implement so that the public CustomNativeTemplateAd delegates all behavior to the
    // internal client object.
    public interface ICustomNativeTemplateClient
    {
        // Returns the id for the template the ad uses.
        string GetTemplateId();

        // Returns the image with the given key. Returns null if the key is invalid or the image is
        // not available.
        byte[] GetImageByteArray(string key);

        // Returns a list of all the available asset names for this ad.
        List<string> GetAvailableAssetNames();

        // Returns the text with the given key. Returns null if the key is invalid.
        string GetText(string key);

        // Called by the UI when ad is clicked.
        void PerformClick(string assetName);

        // Records an impression for the ad.
        void RecordImpression();
    }
}
