namespace GoogleMobileAds.Common
{
    /// <summary>
    /// Client interface behind SDK initialization, which takes the app ID.
    /// </summary>
    public interface IMobileAdsClient
    {
        // Initializes the Google Mobile Ads SDK
        void Initialize(string appId);
    }
}
