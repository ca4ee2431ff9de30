namespace GoogleMobileAds.Api
{
    /// <summary>
    /// The size of a banner ad; a smart banner is as wide as the screen.
    /// </summary>
    public class AdSize
    {
        public static readonly AdSize SmartBanner = new AdSize();

        private AdSize()
        {
        }
    }
}
