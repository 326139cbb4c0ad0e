/*
 * Kinds of native ads; only a custom template kind is defined.
 */
namespace GoogleMobileAds.Api
{
	public enum NativeAdType
	{
		CustomTemplate,
	}
}
