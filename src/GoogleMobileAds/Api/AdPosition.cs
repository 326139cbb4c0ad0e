namespace GoogleMobileAds.Api
{
	/// <summary>
	/// The AdPosition enum is used to define where AdViews are positioned on the screen
	/// when they are placed using SmartBanners.
	/// </summary>
	public enum AdPosition
	{
        /// <summary>
        /// Used by the AdPosition overloads of CreateBannerView and CreateNativeExpressAdView. The
        /// x, y overloads don't use these presets.
        /// </summary>
        Top,
        Bottom,
        /// <summary>
        /// Top Left of the Safe Area.
        /// </summary>
        TopLeft,
        /// <summary>
        /// Top Right of the Safe Area.
        /// </summary>
        TopRight,
        /// <summary>
        /// Bottom Left of the Safe Area.
        /// </summary>
        BottomLeft,
        /// <summary>
        /// Bottom Right of the Safe Area.
        /// </summary>
        BottomRight,
        /// <summary>
        /// Center of the Screen.
        /// </summary>
        Center
    };
}
