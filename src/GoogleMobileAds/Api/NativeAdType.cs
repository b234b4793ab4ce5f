/*
 * Lists the kinds of native ad a loader can produce; only one kind is defined.
 */
namespace GoogleMobileAds.Api
{
    public enum NativeAdType
    {
        CustomTemplate
    };
}
