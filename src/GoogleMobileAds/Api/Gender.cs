namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Represents the allowed genders.
    /// </summary>
    public enum Gender
    {
        /// <summary>
        /// Default gender for ad networks.
        /// </summary>
        Unknown,

        /// <summary>
        /// Specifies a male gender.
        /// </summary>
        Male,

        /// <summary>
        /// Specifies a female gender.
        /// </summary>
        Female
    }
}
