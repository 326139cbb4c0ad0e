namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Constants defined by the Google Mobile Ads SDK to indicate the gender of the user.
    /// </summary>
    public enum Gender
    {
        /// <summary>
        /// Unknown is the first value, so it is the default of an unset Gender.
        /// </summary>
        Unknown,
        Male,
        Female,
    };
}
