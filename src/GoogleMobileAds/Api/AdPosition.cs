namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Represents positions for the banner view.
    /// </summary>
    public enum AdPosition
    {
        /// <summary>
        /// Position of the banner is top and horizontally center.
        /// </summary>
        Top,

        /// <summary>
        /// Position of the banner is bottom and horizontally center.
        /// </summary>
        Bottom,

        /// <summary>
        /// Position of the banner is top and horizontally left.
        /// </summary>
        TopLeft,

        /// <summary>
        /// Position of the banner is top and horizontally right.
        /// </summary>
        TopRight,

        /// <summary>
        /// Position of the banner is bottom and horizontally left.
        /// </summary>
        BottomLeft,

        /// <summary>
        /// Position of the banner is bottom and horizontally right.
        /// </summary>
        BottomRight,

        /// <summary>
        /// Position of the banner is center both vertically and horizontally.
        /// </summary>
        Center
    }
}
