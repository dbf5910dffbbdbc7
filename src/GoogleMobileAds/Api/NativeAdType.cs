namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Represents native ad types.
    /// </summary>
    public enum NativeAdType
    {
        /// <summary>
        /// This is the only member, so its underlying value is 0.
        /// </summary>
        CustomTemplate
    }
}
