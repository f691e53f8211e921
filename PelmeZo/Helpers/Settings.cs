using Refractored.Xam.Settings;
using Refractored.Xam.Settings.Abstractions;

namespace PelmeZo.Helpers
{
    /// <summary>
    /// This is the Settings static class that can be used in your Core solution or in any
    /// of your client applications. All settings are laid out the same exact way with getters
    /// and setters. 
    /// </summary>
    public static class Settings
    {
        private const string SettingsKey = "language";
        /// <summary>
        /// Used until a language is stored. The selection page only offers fr and nl.
        /// </summary>
        private static readonly string SettingsDefault = "en";

        #region Setting Constants
        static string JsonMagazineKey = "MagazineJsonKey";
        /// <summary>
        /// With a null default, JsonMagazine reads null until a value is first stored, so callers
        /// must handle null.
        /// </summary>
        static readonly string JsonDefault = null;

        static string WebEndPointKey = "WebEndPointKey";
        /// <summary>
        /// Unset, the web end points keep their own addresses.
        /// </summary>
        static readonly string WebEndPointDefault = null;
        #endregion


        /// <summary>
        /// Values stored through CrossSettings persist between app runs.
        /// </summary>
        public static ISettings AppSettings
        {
            get {
                return CrossSettings.Current;
            }
        }

        public static string LanguageSettings
        {
            get
            {
                return AppSettings.GetValueOrDefault(SettingsKey, SettingsDefault);
            }
            set
            {
                AppSettings.AddOrUpdateValue(SettingsKey, value);
            }
        }


        public static string JsonMagazine
        {
            get
            {
                return AppSettings.GetValueOrDefault(JsonMagazineKey, JsonDefault);
            }
            set
            {
                AppSettings.AddOrUpdateValue(JsonMagazineKey, value);
            }
        }

        /// <summary>
        /// Scheme, host and port that replace those of every web end point, e.g.
        /// "http://127.0.0.1:8080".
        /// </summary>
        public static string WebEndPointSettings
        {
            get
            {
                return AppSettings.GetValueOrDefault(WebEndPointKey, WebEndPointDefault);
            }
            set
            {
                AppSettings.AddOrUpdateValue(WebEndPointKey, value);
            }
        }

    }
}
