namespace GoogleMobileAds.Api
{
    using Common;
    // Choices for the ad position when showing banners, may add more position later
    public enum AdPosition
    {
        Top,
        Bottom,
        TopLeft,
        TopRight,
        BottomLeft,
        BottomRight,
        Center
    }

    /// <summary>
    /// Unknown comes first, so a default Gender value is Unknown.
    /// </summary>
    public enum Gender
    {
        Unknown,
        Male,
        Female
    }

    public enum NativeAdType
    {
        CustomTemplate,
    }

   
}
