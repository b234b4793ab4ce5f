using System.Collections.Generic;

namespace GoogleMobileAds.Common
{
    /// <summary>
    /// Custom native clients are used to handle assets which are not bundled
    /// with the Google Mobile Ads Unity Plugin.
    /// </summary>
    public interface ICustomNativeTemplateClient
    {
        /// <summary>
        /// Gets the string identifier of an ICustomNativeTemplateClient.
        /// </summary>
        /// <returns>The string identifier of an ICustomNativeTemplateClient.</returns>
        string GetTemplateId();

        /// <summary>
        /// Gets the image associated with this template as a byte array, given
        /// the name of the asset.
        /// </summary>
        /// <returns>The image for the asset as a byte[] or null if the image is
        /// not available or if the asset name is invalid.</returns>
        /// <param name="key">The name of the asset.</param>
        byte[] GetImageByteArray(string key);

        /// <summary>
        /// Returns a List of available custom native asset names. An asset
        /// could be an image or text.
        /// </summary>
        /// <returns>The available asset names.</returns>
        List<string> GetAvailableAssetNames();

        /// <summary>
        /// Gets the text of a specified asset name.
        /// </summary>
        /// <returns>The text of the asset.</returns>
        /// <param name="key">The name of the asset to retrieve the text from.</param>
        string GetText(string key);

        /// <summary>
        /// Called when a specified asset name has been clicked.
        /// </summary>
        /// <param name="assetName">Asset name of the clicked asset.</param>
        void PerformClick(string assetName);

        /// <summary>
        /// Records the impression for the CustomNativeTemplateAd.
        /// </summary>
        void RecordImpression();
    }
}
