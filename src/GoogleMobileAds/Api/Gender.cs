namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Constants used to specify a user's gender for targeting purposes.
    /// </summary>
    public enum Gender
    {
        /// <summary>
        /// Constant representing an unknown gender.
        /// </summary>
        Unknown,

        /// <summary>
        /// Constant representing a male gender.
        /// </summary>
        Male,

        /// <summary>
        /// Constant representing a female gender.
        /// </summary>
        Female
    };
}
