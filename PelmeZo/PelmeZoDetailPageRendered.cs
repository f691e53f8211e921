/*
 * Shows a magazine detail page that sizes two cover previews, opens a website on tap, and lets the
 * user log in, download, read, subscribe or buy through the view model. Tapping a preview or its
 * zoom overlay copies that preview's image into a full-screen overlay. The overlay grows from the
 * preview's on-screen rectangle and shrinks back to it when tapped. SelectedPreviewRectangle
 * carries that rectangle between the two steps, and the progress view is paused while the overlay
 * is open. Label texts come from AppResources and are reapplied whenever a language-change message
 * arrives while the page is visible.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Labs.Controls;
using System.Collections.Generic;

namespace PelmeZo
{
	public partial class PelmeZoDetailPageRendered : ContentPage
	{
		/// <summary>
		/// Gap used three times across the screen width (left, middle, right) when sizing the two
		/// side-by-side previews.
		/// </summary>
		const double PADDING = 10;
		private MMDetailPageViewModel _detailPageViewModel;

		public Button PublicViewButton;
		public TapGestureRecognizer PublicPreviewTapGestureRecognizer;
		/// <summary>
		/// Written by ImageTapped and read back by DismissPreview, so the overlay image shrinks
		/// back to the spot it grew from.
		/// </summary>
		private Rectangle SelectedPreviewRectangle;

		public PelmeZoDetailPageRendered (MMDetailPageViewModel detailPageViewModel)
		{
			NavigationPage.SetBackButtonTitle (this, string.Empty);
			ViewModel = detailPageViewModel;
			InitializeComponent ();

			TapGestureRecognizer tapGestureRecognizer = new TapGestureRecognizer ();
			tapGestureRecognizer.Command = new Command (OpenWebsite);
			WebsiteVisitView.GestureRecognizers.Add (tapGestureRecognizer);

			if (User.CurrentUser () != null) {
				UserNameLabel.Text = User.CurrentUser ().Name + " " + User.CurrentUser ().LastName;
			} 

			PublicViewButton = ViewButton;

			// Two previews share the width left after three paddings, e.g. a 320-wide screen gives
			// (320 - 30) / 2 = 145.
			double previewWidth = ((MMConstants.ScreenWidth - PADDING*3) / 2);
	
			double oldWidth = 620;
			double oldHeight = 836;

			// Keeps the 620:836 proportions, e.g. 145 / 620 * 836 ≈ 195.5 for the preview row
			// height.
			double newHeight = previewWidth / oldWidth * oldHeight;

			PreviewGrid.RowDefinitions [0].Height = new GridLength(newHeight);
			Preview1.PropertyChanged += OnPreview1PropertyChanged;
			Preview2.PropertyChanged += OnPreview2PropertyChanged;

			#region Tap Gesture Recognizers
			// Both the preview and its zoom overlay pass the preview image as parameter, so
			// tapping either zooms the same picture.
			AddTapGestureRecognizerOnPreview(Preview1, Preview1);
			AddTapGestureRecognizerOnPreview (ZoomOverlay1, Preview1);

			AddTapGestureRecognizerOnPreview (Preview2, Preview2);
			AddTapGestureRecognizerOnPreview (ZoomOverlay2, Preview2);
			#endregion

			EmailEntry.Keyboard = Keyboard.Email;
			PasswordEntry.IsPassword = true;

			// Fills all labels in the current language once; later changes arrive through the
			// subscription made in OnAppearing.
			OnChangeLanguage ();

	
			// Set last, after every control has been created and labelled.
			BindingContext = ViewModel;
		}

		public MMDetailPageViewModel ViewModel
		{
			get { return _detailPageViewModel;} 
			set
			{
				// Returns early for the same instance, so no PropertyChanged is raised.
				if (_detailPageViewModel == value)
					return;

				_detailPageViewModel = value;
				OnPropertyChanged("ViewModel");
			}
		}

		void OpenWebsite ()
		{
			Device.OpenUri (new Uri (AppResources.WebsiteURL));
		}


		void AddTapGestureRecognizerOnPreview(View tappedObject, Image param)
		{
			TapGestureRecognizer tapGestureRecognizer = new TapGestureRecognizer ();
			tapGestureRecognizer.Command = new Command (ImageTapped);

			tapGestureRecognizer.CommandParameter = param;
			tappedObject.GestureRecognizers.Add (tapGestureRecognizer);
		}

		protected override void OnAppearing ()
		{
			base.OnAppearing ();
			// Listens for language changes only while shown, so a closed page is not kept subscribed.
			MessagingCenter.Subscribe<MMLanguageSelectionPage> (this, MMLanguageSelectionPage.LanguageChangedEventName, (page) => OnChangeLanguage(), null);
			// Re-enables the button that OnViewButtonClicked disables, so the magazine can be
			// opened again after returning to this page.
			ViewButton.IsEnabled = true;
		}

		public async void OnLoginButtonClicked(object sender, EventArgs args) {
			LoginButton.IsEnabled = false;
			EmailEntry.Unfocus ();
			PasswordEntry.Unfocus ();
			
			User loggedInUser;
			try
			{
				loggedInUser = await ViewModel.LoginAsync();

				// A null result becomes an exception so it reaches the same alert path as any
				// other login failure.
				if(loggedInUser == null)
				{
					throw new InvalidLoginPasswordException();
				}

				UserNameLabel.Text = loggedInUser.Name + " " + loggedInUser.LastName;
			}
			catch(Exception exception)
			{
				await DisplayAlert (AppResources.Error, exception.Message, AppResources.Ok);
			}
			// Runs after either success or an alert, so the button is re-enabled in both cases.
			LoginButton.IsEnabled = true;
		}

		public async void OnDownloadButtonClicked(object sender, EventArgs args) {
			DownloadButton.IsEnabled = false;
			DownloadButtonLayout.Children.Remove (ProgressView);
			// Removing and then inserting at index 1 places ProgressView second in the layout
			// without adding it twice.
			DownloadButtonLayout.Children.Insert (1, ProgressView);
			await ViewModel.DownloadMagazine ();

			DownloadButton.IsEnabled = true;
		}

		public void OnViewButtonClicked(object sender, EventArgs args) {
			ViewButton.IsEnabled = false;
			// On Android the magazine opens through the IPDFViewer service; on iOS the action is
			// empty and the button stays disabled until OnAppearing runs again.
			Device.OnPlatform (Android: new Action (() => {
				DependencyService.Get<IPDFViewer> ().ShowMagazineAsync (ViewModel.Magazine);
			}), iOS: new Action (() => { }));
		}
			
		public void OnSubscribeButtonClicked(object sender, EventArgs args) {
			Device.OpenUri (new Uri (AppResources.SubscriptionURL));
		}

		public void OnPurchaseButtonClicked(object sender, EventArgs args) {
			ViewModel.PurchaseMagazine ();
		}

		#region Privates Image Functions

		public async void ImageTapped(object sender)
		{
			ProgressView.Pause ();

			// Background Color
			BoxView grayBackground = new BoxView ();
			grayBackground.Opacity = 0;
			grayBackground.BackgroundColor = Color.Black;

			// Current Image
			Image currentImage = sender as Image;

			// Create new image
			Image previewImage = new Image ();
			previewImage.Source = currentImage.Source;

			// Add a tap gesture to the image in order to close the image
			var param = new Dictionary<string, object>();
			param.Add ("Image", previewImage);
			param.Add ("Background", grayBackground);
			TapGestureRecognizer tapGestureRecognizer = new TapGestureRecognizer ();
			tapGestureRecognizer.Command = new Command (DismissPreview);
			tapGestureRecognizer.CommandParameter = param;
			previewImage.GestureRecognizers.Add (tapGestureRecognizer);

			double PreviewGridOffset = 0;
			// Preview2 sits in the second grid column, so it is shifted by the first preview's
			// width plus the column spacing.
			if (currentImage == Preview2) {
				PreviewGridOffset = Preview1.Width + PreviewGrid.ColumnSpacing + 1;
			}

			// Converts the preview position into RootLayout coordinates by adding the grid,
			// container and image offsets and subtracting the current scroll position.
			SelectedPreviewRectangle = new Rectangle (PreviewGrid.X + PreviewGridOffset + Preview1Container.X + currentImage.X + 1, PreviewGrid.Y + Preview1Container.Y + currentImage.Y + 1 - MainScroll.Position.Y, currentImage.Width, currentImage.Height);
			// Proportional flags with (0, 0, 1, 1) stretch the background over the whole layout,
			// while the image uses absolute bounds placed exactly over the preview.
			RootLayout.Children.Add (grayBackground, new Rectangle (0, 0, 1, 1), AbsoluteLayoutFlags.All);
			RootLayout.Children.Add (previewImage, SelectedPreviewRectangle, AbsoluteLayoutFlags.None);

			// Neither animation is awaited, so the darkening and the 250 ms growth to full size
			// run together.
			grayBackground.FadeTo (0.9, 250);
			previewImage.LayoutTo (RootLayout.Bounds, 250);
		}

		public async void DismissPreview(object sender)
		{
			// Unpack pa
			Dictionary<string, object> param = sender as Dictionary<string, object>;
			Image previewImage = param ["Image"] as Image;
			BoxView grayBackground = param ["Background"] as BoxView;

			ZoomOverlay1.FadeTo (1, 250);
			ZoomOverlay2.FadeTo (1, 250);
			grayBackground.FadeTo (0, 250);
			// Only the shrink is awaited; the background fade has the same duration, so both views
			// are removed after both animations finish.
			await previewImage.LayoutTo(SelectedPreviewRectangle, 250);

			// Remove overlays
			RootLayout.Children.Remove (previewImage);
			RootLayout.Children.Remove (grayBackground);

			// Undoes the pause made in ImageTapped.
			ProgressView.Resume ();

		}
		#endregion

		private async void OnChangeLanguage(MMLanguageSelectionPage page = null)
		{
			GetMagazineHeaderTitle.Text = AppResources.GetMagazineHeaderLabel;
			DownloadButton.Text = AppResources.DownloadMagazineButtonLabel;
			ViewButton.Text = AppResources.ReadMagazineButtonLabel;

			AreYouAMemberLabel.Text = AppResources.AreYouAMemberLabel;
			CompleteFormLabel.Text = AppResources.CompleteTheFormLabel;
			EmailEntry.Placeholder = AppResources.EnterYourEmailLabel;
			PasswordEntry.Placeholder = AppResources.EnterYourPasswordLabel;
			LoginButton.Text = AppResources.LoginButtonLabel;

			NotAMemberLabel.Text = AppResources.YouAreNotAMemberLabel;
			TwoOptionsLabel.Text = AppResources.HereAreYourTwoOpportunitiesLabel;
			SubscribeLabel.Text = AppResources.CreateAccountLabel;
			SubscribeButton.Text = AppResources.CreateAccountButtonLabel;
			InAppLabel.Text = AppResources.InAppPurchaseLabel;
			InAppButton.Text = AppResources.InAppPurchaseButtonLabel;

			VisitWebsiteLabelGray.Text = AppResources.VisitWebSiteLabelGray;
			VisitWebsiteLabelWhite.Text = AppResources.VisitWebSiteLabelWhite;
			CopyrightLabelWhite.Text = AppResources.CopyrightLabel;
		}

		protected override void OnDisappearing ()
		{
			base.OnDisappearing ();
			// Pairs with the subscription in OnAppearing and pauses the progress view while the
			// page is hidden.
			MessagingCenter.Unsubscribe<MMLanguageSelectionPage> (this, MMLanguageSelectionPage.LanguageChangedEventName);
			this.ProgressView.Pause ();

		}

		#region Event Handlers
		private void OnPreview1PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
		{
			// While the preview loads, its placeholder is shown and its zoom overlay hidden; when
			// loading ends, the two swap.
			if (e.PropertyName == "IsLoading") {
				Image currentPreview = sender as Image;
				ZoomOverlay1.IsVisible = !currentPreview.IsLoading;
				Placeholder1.IsVisible = currentPreview.IsLoading;
			}
		}
		private void OnPreview2PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
		{
			if (e.PropertyName == "IsLoading") {
				Image currentPreview = sender as Image;
				Placeholder2.IsVisible = currentPreview.IsLoading;
				ZoomOverlay2.IsVisible = !currentPreview.IsLoading;
			}
		}
		#endregion
	}
}
