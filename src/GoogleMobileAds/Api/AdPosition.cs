namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Represents the position of a BannerView on screen.
    /// </summary>
    public enum AdPosition
    {
        /// <summary>
        /// Positions BannerView at the top of the screen.
        /// </summary>
        Top,

        /// <summary>
        /// Positions BannerView at the bottom of the screen.
        /// </summary>
        Bottom,

        /// <summary>
        /// Position BannerView at the top left of the screen.
        /// </summary>
        TopLeft,

        /// <summary>
        /// Positions BannerView at the top right of the screen.
        /// </summary>
        TopRight,

        /// <summary>
        /// Positions BannerView at the bottom left of the screen.
        /// </summary>
        BottomLeft,

        /// <summary>
        /// Positions BannerView at the bottom right of the screen.
        /// </summary>
        BottomRight
    }
}
