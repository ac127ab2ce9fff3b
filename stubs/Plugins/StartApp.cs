// Stand-in for the StartApp ads SDK, which can't run here: each call prints a line.
using System;

namespace StartApp
{
    public static class StartAppWrapper
    {
        public enum BannerType { AUTOMATIC }

        public enum BannerPosition { BOTTOM, TOP }

        public static void addBanner(BannerType type, BannerPosition position) { Console.WriteLine("StartApp: banner " + type + " at " + position); }

        public static void removeBanner(BannerPosition position) { Console.WriteLine("StartApp: banner removed at " + position); }

        public static void loadAd() { Console.WriteLine("StartApp: ad loaded"); }

        public static void showAd() { Console.WriteLine("StartApp: ad shown"); }
    }
}
