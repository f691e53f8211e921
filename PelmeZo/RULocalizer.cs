/*
 * Resolves localized strings and the user's language. The platform ILocalize service supplies the
 * current culture, and a stored language setting can override it.
 */
using System.Resources;
using System.Reflection;
using Xamarin.Forms;
using PelmeZo.Helpers;
using System.Globalization;

namespace PelmeZo
{
    public class RULocalizer
    {
        public RULocalizer()
        {
        }
        public static string Locale()
        {
            return DependencyService.Get<ILocalize>().GetCurrentCultureInfoString();
        }

        public static string Localize(string key, string comment)
        {
            string strLocale = Locale();
            // A new ResourceManager over this assembly's AppResources is built on each call, and
            // the key is looked up for the platform's current culture.
            ResourceManager resourceManager = new ResourceManager("PelmeZo.AppResources", typeof(RULocalizer).GetTypeInfo().Assembly);
            return resourceManager.GetString(key, new CultureInfo(strLocale));
        }

        public static string GetUserLanguage()
        {
            if (Device.OS != TargetPlatform.WinPhone)
            {
                // Enum.IsDefined with a string checks it against the enum's member names. Only a
                // listed language also sets AppResources.Culture; the fallback just reports the
                // device's two-letter code.
                if (System.Enum.IsDefined(typeof(ApplicationAuthorizedLanguage), Helpers.Settings.LanguageSettings)) {
                    AppResources.Culture = new CultureInfo(Helpers.Settings.LanguageSettings);
                    return Helpers.Settings.LanguageSettings;
                } else {
                    CultureInfo userLanguage = DependencyService.Get<ILocalize>().GetCurrentCultureInfo();

                    return userLanguage.TwoLetterISOLanguageName;
                }
            }
            // Windows Phone always gets an empty string.
            return string.Empty;
        }
    }
}
