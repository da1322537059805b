namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Represents an ad position to display a banner ad.
    /// </summary>
    public enum AdPosition
    {
        /// <summary>
        /// Explicit values keep each member's number fixed if members are reordered.
        /// </summary>
        Top = 0,
        Bottom = 1
    }

    /// <summary>
    /// Represents the gender of the user for ad targeting. 
    /// </summary>
    public enum Gender
    {
        Unknown = 0,
        Male = 1,
        Female = 2
    }
}
