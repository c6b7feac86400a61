namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Represents the available choices for assigning an ad request's gender value.
    /// </summary>
    public enum Gender
    {
        /// <summary>
        /// Unknown is 0, so it is the default when not set.
        /// </summary>
        Unknown,
        Male,
        Female
    }
}
