/*
 * Serves as a modal settings page. The constructor subscribes to a language-change message, adds a
 * Close toolbar item that pops the modal page, sets a localized title and binds a new view model.
 * Selecting a list row passes that setting its own handler, and a language change rebuilds the
 * title and Close item from the resources.
 */
using System;
using Xamarin.Forms;

namespace PelmeZo
{
	public partial class MMSettingsPage : ContentPage
	{
		#region Constructors

		public MMSettingsPage ()
		{
			//Subscribe to the event.
			MessagingCenter.Subscribe<MMLanguageSelectionPage> (this, MMLanguageSelectionPage.LanguageChangedEventName, OnChangeLanguage);

			//Create the Close ToolbarItem.
			Close = delegate {
				// The page is dismissed with animation, which assumes it was pushed modally.
				Navigation.PopModalAsync (true);
			};
			CloseItem = new ToolbarItem (AppResources.CloseLabel, null, Close);
			ToolbarItems.Add (CloseItem);

			//Set the label for this window.
			Title = AppResources.SettingsTitle;

			//Create the view-model.
			ViewModel = new MMSettingsViewModel ();
			BindingContext = ViewModel;

			InitializeComponent ();
		}

		#endregion Constructors

		#region Properties
		/// <summary>
		/// Each property setter ignores an unchanged value and otherwise raises OnPropertyChanged.
		/// </summary>
		public MMSettingsViewModel ViewModel {
			get { return viewModel; }
			set {
				if (viewModel == value)
					return;
				viewModel = value;
				OnPropertyChanged ();
			}
		}

		ToolbarItem CloseItem {
			get { return closeItem; }
			set {
				if (closeItem == value)
					return;
				closeItem = value;
				OnPropertyChanged ();
			}
		}

		Action Close {
			get { return closeAction; }
			set {
				if (closeAction == value)
					return;
				closeAction = value;
				OnPropertyChanged ();
			}
		}
		#endregion Properties

		#region Events
		async void SettingsSelected (object sender, EventArgs args)
		{
			var view = sender as ListView;
			var setting = view.SelectedItem as MMSetting;
			// Clearing SelectedItem below raises ItemSelected again, with no item.
			if (setting == null)
				return;
			// Cleared before awaiting, so the same row can be chosen again later.
			view.SelectedItem = null;
			await setting.OnSettingSelected (this);
		}

		async void OnChangeLanguage(MMLanguageSelectionPage page = null)
		{
			Title = AppResources.SettingsTitle;
			// The item's label was read from resources when it was built, so it is replaced by one
			// holding the current label, keeping the same Close action.
			ToolbarItems.Remove (CloseItem);
			CloseItem = new ToolbarItem (AppResources.CloseLabel, null, Close);
			ToolbarItems.Add (CloseItem);
		}
		#endregion Events

		#region Fields
		MMSettingsViewModel viewModel;

		ToolbarItem closeItem;
		Action closeAction;
		#endregion Fields
	}
}
