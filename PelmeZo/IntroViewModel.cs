/*
 * Gives an intro page its localized button title and re-announces that title whenever a
 * MMLanguageSelectionPage sends its language-changed message, so bound views read the title again
 * in the new language.
 */
using System.ComponentModel;
using Xamarin.Forms;

namespace PelmeZo
{
	public class IntroViewModel : INotifyPropertyChanged
	{
		public IntroViewModel()
		{
			MessagingCenter.Subscribe<MMLanguageSelectionPage>(this, MMLanguageSelectionPage.LanguageChangedEventName, OnLanguageChanged);
			// The page argument is ignored by the handler, so null is passed.
			OnLanguageChanged(null);
		}

		public string ShowMagazineButtonTitle
		{
			// Read from AppResources on every get, so no cached copy can go stale.
			get { return AppResources.OpenAppButtonTitle; }
		}

		public event PropertyChangedEventHandler PropertyChanged;

		void OnLanguageChanged(Page page)
		{
			if (this.PropertyChanged != null)
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs("ShowMagazineButtonTitle"));
			}
		}

		public virtual void OnPropertyChanged(string propertyName)
		{
			var handler = this.PropertyChanged;
			if (handler != null)
			{
				handler(this, new PropertyChangedEventArgs(propertyName));
			}
		}
	}
}
