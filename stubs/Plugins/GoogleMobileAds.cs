// Stand-in for the four Google Mobile Ads API types that src/GoogleMobileAds names, not the SDK's
// code: empty declarations, as nothing in the game creates or reads them. See README.md.
using System;

namespace GoogleMobileAds.Api
{
	public class AdRequest
	{
	}

	public class AdSize
	{
	}

	public class AdFailedToLoadEventArgs : EventArgs
	{
	}

	public class CustomNativeEventArgs : EventArgs
	{
	}
}
