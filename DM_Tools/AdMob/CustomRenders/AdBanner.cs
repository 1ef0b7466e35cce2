/*
 * Declares a Xamarin.Forms view for a banner ad that carries a size chosen from a fixed set and
 * starts with the accent background color.
 */
namespace AdMob.CustomRenders
{
    public class AdBanner : Xamarin.Forms.View
    {
        public enum Sizes
        {
            Standardbanner,
            LargeBanner,
            MediumRectangle,
            FullBanner,
            Leaderboard,
            SmartBannerPortrait,
        }

        public Sizes Size { get; set; }

        public AdBanner()
        {
            BackgroundColor = Xamarin.Forms.Color.Accent;
        }
    }
}
