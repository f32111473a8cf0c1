// Stand-in for the ad plugin (admob): it keeps which banners are shown and serves no ads.
using System.Collections.Generic;

namespace admob
{
    public class AdSize
    {
        public static AdSize Banner = new AdSize();
    }

    public class AdPosition
    {
        public const int BOTTOM_CENTER = 5;
    }

    public class Admob
    {
        static Admob instance;
        public List<string> banners = new List<string>();

        public static Admob Instance()
        {
            if (instance == null)
            {
                instance = new Admob();
            }
            return instance;
        }

        /// <summary>
        /// Records the name only, ignoring size, position and margin; the plugin would display a
        /// banner.
        /// </summary>
        public void showBannerRelative(AdSize size, int position, int marginY, string name)
        {
            if (!banners.Contains(name))
            {
                banners.Add(name);
            }
        }

        public void removeBanner(string name)
        {
            banners.Remove(name);
        }

        public void removeNativeBanner(string name)
        {
            banners.Remove(name);
        }
    }
}
