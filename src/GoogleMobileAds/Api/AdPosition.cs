namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Constants used specify the alignment of a banner ad.
    /// </summary>
    public enum AdPosition
    {
        /// <summary>
        /// Constant representing a banner ad aligned to the top of the screen.
        /// </summary>
        Top,

        /// <summary>
        /// Constant representing a banner ad aligned to the bottom of the screen.
        /// </summary>
        Bottom,

        /// <summary>
        /// Constant representing a banner ad aligned to the top left of the
        /// screen.
        /// </summary>
        TopLeft,

        /// <summary>
        /// Constant representing a banner ad aligned to the top right of the
        /// screen.
        /// </summary>
        TopRight,

        /// <summary>
        /// Constant representing a banner ad aligned to the bottom left of the
        /// screen.
        /// </summary>
        BottomLeft,

        /// <summary>
        /// Constant representing a banner ad aligned to the bottom right of the
        /// screen.
        /// </summary>
        BottomRight,

        /// <summary>
        /// Constant representing a banner ad aligned to the center of the
        /// screen.
        /// </summary>
        Center
    };
}
