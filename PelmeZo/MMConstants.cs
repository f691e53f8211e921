/*
 * Holds UI values shared across pages: fixed colors, a random color source, screen sizes and
 * MessagingCenter message names. The screen properties ask the platform's IDisplay service through
 * DependencyService on every read, so they reflect whatever that service reports at the time of
 * access. The message names are plain strings that senders and subscribers must match exactly.
 */
using System;

using Xamarin.Forms;

namespace PelmeZo
{
    public static class MMConstants
    {
        //Color for UI controls
        public static readonly Color MMRed = Color.FromHsla(0.963, 0.86, 0.51, 1);
        public static readonly Color MMPaleBlue = Color.FromRgb(235, 239, 255);
        public static readonly Color MMBorderColorDarkGray = Color.FromRgb(147, 147, 147);
        public static readonly Color MMBorderColorGray = Color.FromRgb(191, 191, 191);
        /// <summary>
        /// This uses the 0 to 255 integer overload, so alpha 130 is about 0.51 opacity.
        /// </summary>
        public static readonly Color MMBorderColorLightGray = Color.FromRgba(191, 191, 191, 130);
        public static readonly Color MMBorderNewsGray = Color.FromRgba(210, 210, 210, 255);
        public static readonly Color MMWhiteHalfTransparent = Color.FromRgba(255, 255, 255, 130);

        //For random color generation
        public static System.Random RandomGenerator = new System.Random();
        public static Color RandomColor
        {
            // Random.Next(255) excludes its bound, so each channel falls between 0 and 254.
            get { return Color.FromRgb(RandomGenerator.Next(255), RandomGenerator.Next(255), RandomGenerator.Next(255)); }
        }

        public static float ScreenWidth
        {
            get
            {
                var iDisplay = DependencyService.Get<IDisplay>();
                return iDisplay.ScreenWidth;
            }
        }

        public static float ScreenHeight
        {
            get
            {
                var iDisplay = DependencyService.Get<IDisplay>();
                return iDisplay.ScreenHeight;
            }
        }

        public static double ScreenWidth_2
        {
            get
            {
                var iDisplay = DependencyService.Get<IDisplay>();
                // A float divided by 2 keeps the fraction, so a width of 375 gives 187.5.
                return iDisplay.ScreenWidth / 2;
            }
        }

        public static double ScreenHeight_2
        {
            get
            {
                var iDisplay = DependencyService.Get<IDisplay>();
                return iDisplay.ScreenHeight / 2;
            }
        }


        // Broadcast messages
        public static string MessagingOnResumeKey
        {
            // Any subscriber must use this exact text, so renaming it here alone would break that
            // link.
            get { return "OnResume"; }
        }

        public static string MessagingFileDownloaded
        {
            get { return "OnFileDownloaded"; }
        }

        public static string MessagingCachePurged
        {
            get { return "OnCachePurged"; }
        }

    }

}
