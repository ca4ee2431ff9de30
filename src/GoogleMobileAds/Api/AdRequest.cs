namespace GoogleMobileAds.Api
{
    /// <summary>
    /// An ad request; built empty, as Admob asks for no targeting.
    /// </summary>
    public class AdRequest
    {
        private AdRequest(Builder builder)
        {
        }

        public class Builder
        {
            public AdRequest Build()
            {
                return new AdRequest(this);
            }
        }
    }
}
