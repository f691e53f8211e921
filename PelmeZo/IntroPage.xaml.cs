/*
 * Sets up the intro screen with no navigation bar, opens a modal language picker when the stored
 * user language is not an ApplicationAuthorizedLanguage value, and pushes the magazine list when
 * ShowMagazines is called.
 */
using System;
using Xamarin;
using Xamarin.Forms;

namespace PelmeZo
{
	public partial class IntroPage : ContentPage
	{
		public IntroPage()
		{
			NavigationPage.SetHasNavigationBar(this, false);
			NavigationPage.SetBackButtonTitle(this, string.Empty);
			
			// Show the Language Selection Page if it is not set
			if( !Enum.IsDefined(typeof(ApplicationAuthorizedLanguage),RULocalizer.GetUserLanguage()) )
			{
				// LanguageSelected is passed as the callback that closes this modal.
				Navigation.PushModalAsync( new MMLanguageSelectionPage(LanguageSelected,this) );
			}

			InitializeComponent ();
			this.BindingContext = new IntroViewModel ();
		}

		void LanguageSelected(Xamarin.Forms.Page parentPage)
		{
			// Pops the language modal pushed by the constructor.
			Navigation.PopModalAsync();
		}

		public void ShowMagazines(object sender, EventArgs args)
		{
			Navigation.PushAsync(new PelmeZosListView ());
		}

	}

	
}
