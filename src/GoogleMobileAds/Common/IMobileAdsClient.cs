namespace GoogleMobileAds.Common
{
    /// <summary>
    /// This is the interface for the mobile ads client.
    /// </summary>
    public interface IMobileAdsClient
    {
        /// <summary>
        /// Initialize takes the app id; volume and mute are set separately through the methods
        /// below.
        /// </summary>
        void Initialize(string appId);
        void SetApplicationVolume(float volume);
        void SetApplicationMuted(bool muted);
    }
}
