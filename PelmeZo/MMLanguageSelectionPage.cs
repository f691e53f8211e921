/*
 * Lets the user switch the app language between French and Dutch. The constructor keeps the
 * caller's callback and parent page, and it disables the button for the language already in use. A
 * click saves the chosen code in settings, sets the resource culture, calls the callback with the
 * parent page, and then broadcasts LanguageChangedEventName so listening pages can reload.
 */
using System;
using System.Globalization;
using Xamarin.Forms;


namespace PelmeZo
{
    public partial class MMLanguageSelectionPage : ContentPage
    {
        Page _parentPage;

        public delegate void LanguageSelectedDelegate(Page parentPage);

        /// <summary>
        /// Subscribers such as PelmeZosListView listen for this exact name.
        /// </summary>
        public static string LanguageChangedEventName = "LanguageChanged";
        /// <summary>
        /// This is invoked on every click without a null check, so it must be supplied.
        /// </summary>
        LanguageSelectedDelegate LanguageSelectionDelegate;

        public MMLanguageSelectionPage(LanguageSelectedDelegate d, Page parentPage)
        {
            ParentPage = parentPage;
            LanguageSelectionDelegate = d;

            InitializeComponent();

            this.Title = AppResources.ChangeLanguageLabel;

            // With "fr" as the current language, FR is disabled and NL stays enabled.
            ButtonFR.IsEnabled = RULocalizer.GetUserLanguage() != ApplicationAuthorizedLanguage.fr.ToString();
            ButtonNL.IsEnabled = RULocalizer.GetUserLanguage() != ApplicationAuthorizedLanguage.nl.ToString();
        }

        Page ParentPage
        {
            get { return _parentPage; }
            set
            {
                if (_parentPage == value)
                    return;
                _parentPage = value;
                OnPropertyChanged("ParentPage");
            }
        }

        void LanguageButtonClicked(object sender, EventArgs args)
        {
            // Falls back to French when the sender is neither button.
            var lang = ApplicationAuthorizedLanguage.fr.ToString();

            if (ButtonFR == sender)
            {
                lang = ApplicationAuthorizedLanguage.fr.ToString();
            }
            else if (ButtonNL == sender)
            {
                lang = ApplicationAuthorizedLanguage.nl.ToString();
            }

            var ci = new CultureInfo(lang);

            // These are stored before the callback and the broadcast, so both already see the new
            // culture.
            Helpers.Settings.LanguageSettings = lang;
            AppResources.Culture = ci;

            // Call the delegate of the parent page
            LanguageSelectionDelegate(ParentPage);

            // Broadcast in all availble pages that handle the language
            MessagingCenter.Send(this, LanguageChangedEventName);
        }
    }
}
