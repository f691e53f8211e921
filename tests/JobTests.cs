/*
 * End-to-end tests that start the app with a chosen stored language and drive it page by page,
 * checking what the user sees and what is stored, opened or sent. Pages, dialogs and rows update
 * asynchronously, so a step is usually followed by a Wait or WaitPage on the visible result rather
 * than an immediate assertion. The tests share static state through Device, Settings, User,
 * BillingStandIn and DependencyService. They sit in the "app" xUnit collection, so they never run
 * in parallel, and every test gets the same PublisherServer from PublisherFixture. Tests that need
 * a publisher that is unreachable or that serves unusable data start their own server and point
 * Settings.WebEndPointSettings at it.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using Android.Views;
using Android.Widget;
using PelmeZo.Android;
using PelmeZo.Helpers;
using Publisher;
using Xamarin.Forms;
using Xamarin.InAppBilling;
using Xunit;
using static PelmeZo.Tests.Person;
using Device = AndroidHost.Device;
using Button = Xamarin.Forms.Button;
using Label = Xamarin.Forms.Label;
using RadioButton = Android.Widget.RadioButton;
using AttributeSet = Android.Util.AttributeSet;

namespace PelmeZo.Tests
{
	/// <summary>
	/// One test for each thing the app does, each started from MainActivity on the device stand-in.
	/// </summary>
	[Collection ("app")]
	public class JobTests
	{
		readonly PublisherServer server;

		/// <summary>
		/// xUnit builds a new instance for each test, but the fixture lives for the whole
		/// collection. The server's CatalogueRequests count therefore keeps growing across tests
		/// and is only compared with a value read earlier in the same test.
		/// </summary>
		public JobTests (PublisherFixture publisher)
		{
			server = publisher.Server;
		}

		[Fact]
		public void StartShowsTheIntroPageWithItsOpenButtonInTheStoredLanguage ()
		{
			// The second argument is the language stored before start. With null, as in the next
			// test, the app asks for a language instead of showing this page.
			var page = Start (server, "nl");

			Assert.IsType<IntroPage> (page);
			Assert.Empty (Device.ModalStack);
			Assert.Equal ("Openen", Assert.Single (page.Descendants ().OfType<Button> ()).Text);
		}

		[Fact]
		public void LanguageIsChosenOnFirstStartAndChangedFromSettings ()
		{
			Start (server, null);
			var choice = WaitPage<MMLanguageSelectionPage> ();
			// On first start both language buttons are enabled. When the choice is reached from
			// settings, the current language's button is disabled, as checked below.
			Assert.True (Named<Button> (choice, "ButtonFR").IsEnabled && Named<Button> (choice, "ButtonNL").IsEnabled);

			Tap (Named<Button> (choice, "ButtonNL"));
			Assert.Equal ("nl", Settings.LanguageSettings);
			Assert.Equal ("Openen", ButtonTitled (WaitPage<IntroPage> (), "Openen").Text);

			var list = OpenList ();
			// The list's first native child is its filter header. It is kept so its texts can be
			// checked again after the language switch, which shows the header is relabelled in
			// place.
			var header = (ListFilterHeaderView)NativeList (list).GetChildAt (0);
			Assert.Equal ("Tijdschriften", Person.Text (header, PelmeZo.Android.Resource.Id.TitleTextView));
			Wait (() => list.Descendants ().OfType<Label> ().Any (l => l.Text == "Nieuw nummer van Pelmeni Weekblad"), "the news");

			var settings = OpenSettings (list);
			TapSetting (settings, "Taal");
			choice = WaitPage<MMLanguageSelectionPage> ();
			Assert.False (Named<Button> (choice, "ButtonNL").IsEnabled);
			Assert.True (Named<Button> (choice, "ButtonFR").IsEnabled);

			Tap (Named<Button> (choice, "ButtonFR"));
			// Choosing French returns to the very same settings page object, whose rows and title
			// are now French, so references held before the switch stay valid.
			Assert.Same (settings, WaitPage<MMSettingsPage> ());
			Assert.Equal (new[] { "Restaurer les achats", "Vider le cache", "Langue", "À propos" }, SettingTitles (settings));
			Assert.Equal ("Réglages", settings.Title);
			Assert.Equal ("Hebdomadaire", Person.Text (header, PelmeZo.Android.Resource.Id.weeklyRadioButton));
			Wait (() => Titles (list).SequenceEqual (new[] { "Pelmeni Hebdo 12", "Atelier Hebdo 13" }), "the French rows");
			Wait (() => list.Descendants ().OfType<Label> ().Any (l => l.Text == "Atelier Hebdo arrive"), "the French news");
		}

		[Fact]
		public void CatalogueIsListedStoredAndKeptWhenUnchangedOrUnreachable ()
		{
			Start (server, "fr");
			var list = OpenList ();

			// Only the two weekly issues are listed, while the database below holds all three
			// catalogue issues in catalogue order; the quarterly one appears only through the
			// header filter.
			Assert.Equal (new[] { "Pelmeni Hebdo 12", "Atelier Hebdo 13" }, Titles (list));
			Assert.True (Device.LoadingShownCount > 0);
			Assert.False (Device.LoadingShown);
			// Result blocks the test thread on the asynchronous database call.
			var stored = Factory.GetInstanceDataBase ().GetMagazinesAsync ().Result.Response;
			Assert.Equal (new[] { "Pelmeni Hebdo 12", "Ecrans Trimestre 3", "Atelier Hebdo 13" }, stored.Select (m => m.Title));

			int requests = server.CatalogueRequests;
			Device.PressBack ();
			list = OpenList ();
			// Going back and reopening the list fetches the catalogue exactly once more. The rows
			// stay the same because the catalogue has not changed.
			Assert.Equal (requests + 1, server.CatalogueRequests);
			Assert.Equal (new[] { "Pelmeni Hebdo 12", "Atelier Hebdo 13" }, Titles (list));

			// The using block stops this second server right after its address is stored, so the
			// endpoint points at a port nobody listens on. Reopening must then show the stored
			// issues and open no error dialog.
			using (var gone = PublisherServer.Start ())
				Settings.WebEndPointSettings = gone.BaseUrl;
			Device.PressBack ();
			list = OpenList ();
			Assert.Equal (new[] { "Pelmeni Hebdo 12", "Atelier Hebdo 13" }, Titles (list));
			Assert.Empty (Device.OpenDialogs);
		}

		[Fact]
		public void HeaderRadioButtonsFilterWeeklyAndQuarterly ()
		{
			Start (server, "fr");
			var list = OpenList ();
			var header = NativeList (list).GetChildAt (0);

			var weekly = Rows (list);
			// The quarterly filter replaces the rows. The old weekly row views taken before the
			// click are then checked against the logout event.
			header.FindViewById<RadioButton> (PelmeZo.Android.Resource.Id.quaterlyRadioButton).PerformClick ();
			Wait (() => Titles (list).SequenceEqual (new[] { "Ecrans Trimestre 3" }), "the quarterly rows");
			// The private static OnUserLogout delegate is read by reflection. The second old
			// weekly row must no longer be among its handlers' targets, or discarded rows would
			// stay reachable through the static event.
			var logoutHandlers = (EventHandler)typeof (User).GetField ("OnUserLogout", BindingFlags.NonPublic | BindingFlags.Static).GetValue (null);
			Assert.DoesNotContain (weekly [1], logoutHandlers.GetInvocationList ().Select (h => h.Target));

			header.FindViewById<RadioButton> (PelmeZo.Android.Resource.Id.weeklyRadioButton).PerformClick ();
			Wait (() => Titles (list).SequenceEqual (new[] { "Pelmeni Hebdo 12", "Atelier Hebdo 13" }), "the weekly rows");
		}

		[Fact]
		public void NewsBannerShowsTheLanguagesNewsMovesOpensAndReloadsOnResume ()
		{
			Start (server, "fr");
			var list = OpenList ();
			var banner = list.Descendants ().OfType<NewsBanner> ().Single ();
			// NewsCollection is null until the first load, hence the ?. in the wait; all three
			// items must be in the stored language.
			Wait (() => banner.NewsBannerViewModel.NewsCollection?.Count == 3, "the news");
			Assert.All (banner.NewsBannerViewModel.NewsCollection, news => Assert.Equal ("fr", news.Version));

			// The arrows are the banner's StackLayouts that carry gesture recognizers: index 1
			// moves to the next headline and index 0 back.
			var arrows = banner.Descendants ().OfType<StackLayout> ().Where (s => s.GestureRecognizers.Count > 0).ToList ();
			// The headlines share one StackLayout, found through a known headline's label. Its
			// TranslationY returns to 0 when the first headline is back in view.
			var roll = (StackLayout)banner.Descendants ().OfType<LabelWithFontRendered> ().First (l => l.Text == "Atelier Hebdo arrive").Parent;
			Tap (arrows [1]);
			// The second headline gets a tap recognizer once the banner has moved to it. Tapping
			// it opens that item's Url on the device.
			Wait (() => roll.Children [1].GestureRecognizers.Count > 0, "the next headline");
			Tap (roll.Children [1]);
			Assert.Equal (banner.NewsBannerViewModel.NewsCollection [1].Url, Device.OpenedUris.Last ().ToString ());

			Tap (arrows [0]);
			Wait (() => roll.TranslationY == 0, "the previous headline");

			var before = banner.NewsBannerViewModel.NewsCollection;
			Device.Pause ();
			Device.Resume ();
			// Pause then Resume reloads the news. The wait compares references, so any newly
			// assigned collection counts, even one with equal items.
			Wait (() => banner.NewsBannerViewModel.NewsCollection != before, "the news to reload");

			var shown = banner.NewsBannerViewModel.NewsCollection;
			// The folder must exist before PublisherServer.Start, which throws otherwise. Its news
			// file is an empty JSON object the app cannot use, and the banner must keep the
			// collection it already shows.
			var unreadable = Directory.CreateDirectory (Path.Combine (Home, "unreadable-news")).FullName;
			File.WriteAllText (Path.Combine (unreadable, "news.json"), "{}");
			using (var publisher = PublisherServer.Start (unreadable)) {
				Settings.WebEndPointSettings = publisher.BaseUrl;
				Device.Pause ();
				Device.Resume ();
				// WaitFor returning false means the collection never changed within the limit
				// passed to it.
				Assert.False (Device.WaitFor (() => banner.NewsBannerViewModel.NewsCollection != shown, 1000));
			}
		}

		[Fact]
		public void RowShowsIssueAndCoverAndItsCheckMarkFollowsDownloadAndLogout ()
		{
			Start (server, "fr");
			var list = OpenList ();
			var row = Rows (list) [0];

			Assert.Equal ("2024", Person.Text (row, PelmeZo.Android.Resource.Id.YearTextView));
			Assert.Equal ("Pelmeni Hebdo 12", Person.Text (row, PelmeZo.Android.Resource.Id.TitleTextView));
			Assert.Equal (list.ViewModel.Magazines [0].Description, Person.Text (row, PelmeZo.Android.Resource.Id.DescriptionTextView));
			Wait (() => Device.Images.Any (i => i.Url == server.BaseUrl + "/images/mag01-cover.png" && i.Length > 0), "the cover");
			var check = row.FindViewById<ImageView> (PelmeZo.Android.Resource.Id.CheckImageView);
			// The check mark starts invisible because nothing has been downloaded yet.
			Assert.Equal (ViewStates.Invisible, check.Visibility);

			var detail = OpenDetail (list, 0);
			LogIn (detail, "anna@example.com", "pelmeni1");
			Wait (() => detail.ViewModel.IsReadable, "the login");
			Tap (Named<Button> (detail, "DownloadButton"));
			Wait (() => check.Visibility == ViewStates.Visible, "the check mark");

			// The logout goes straight through User, not the UI, yet the row's check mark must
			// still disappear.
			User.LogoutAsync (User.CurrentUser ().UserId).Wait ();
			Wait (() => check.Visibility == ViewStates.Invisible, "the check mark to go");
		}

		[Fact]
		public void DetailZoomsPreviewsAndOpensWebsiteAndSubscription ()
		{
			Start (server, "fr");
			var detail = OpenDetail (OpenList (), 0);
			Assert.Equal ("Pelmeni Hebdo 12", detail.Title);
			var root = Named<AbsoluteLayout> (detail, "RootLayout");
			int children = root.Children.Count;

			Tap (Named<Image> (detail, "Preview1"));
			// Tapping a preview adds two children to the root layout, the last being the enlarged
			// image; tapping that image removes both again.
			Assert.Equal (children + 2, root.Children.Count);
			var zoomed = (Image)root.Children.Last ();
			Assert.Equal (server.BaseUrl + "/images/mag01-preview1.png", ((UriImageSource)zoomed.Source).Uri.ToString ());
			Tap (zoomed);
			Wait (() => root.Children.Count == children, "the preview to close");

			Tap (Named<StackLayout> (detail, "WebsiteVisitView"));
			Tap (Named<Button> (detail, "SubscribeButton"));
			// The website view and the subscribe button each open a URI on the device, in that
			// order, both for the French edition.
			Assert.Equal (new[] { "http://publisher.example/fr", "http://publisher.example/fr/abonnement" }, Device.OpenedUris.Select (u => u.ToString ()));
		}

		[Fact]
		public void LoginStoresAndNamesTheMemberAndRefusesBadCredentials ()
		{
			Start (server, "fr");
			var detail = OpenDetail (OpenList (), 0);

			// An empty password, a wrong password and an expired account each end in a dialog with
			// its own message and leave nobody logged in.
			foreach (var (email, password, message) in new[] {
				("anna@example.com", "", "E-mail ou mot de passe incorrect."),
				("anna@example.com", "wrong", "E-mail ou mot de passe incorrect."),
				("old@example.com", "expired1", "Votre abonnement a expiré.") }) {
				LogIn (detail, email, password);
				Assert.Equal (message, Answer ("OK").Message);
				Assert.Null (User.CurrentUser ());
			}

			LogIn (detail, "anna@example.com", "pelmeni1");
			Wait (() => Named<Label> (detail, "UserNameLabel").Text == "Anna Peeters", "the member's name");
			Assert.Equal ("anna@example.com", User.CurrentUser ().Email);
			// The stored member keeps the e-mail but no password.
			Assert.Null (User.CurrentUser ().Password);
			Assert.True (detail.ViewModel.IsReadable);
		}

		[Fact]
		public void DownloadShowsProgressAndReadHandsTheCachedPdfToTheViewer ()
		{
			Start (server, "fr");
			var detail = OpenDetail (OpenList (), 0);
			LogIn (detail, "anna@example.com", "pelmeni1");
			Wait (() => detail.ViewModel.IsReadable, "the login");
			var statuses = new List<DownloadStatus> ();
			// DownloadProgress is replaced when a download starts, so the handler subscribes to
			// each new progress object as it is assigned and records every status it reports.
			detail.ViewModel.PropertyChanged += (sender, e) => {
				if (e.PropertyName == "DownloadProgress")
					detail.ViewModel.DownloadProgress.PropertyChanged += (s, p) => statuses.Add (detail.ViewModel.DownloadProgress.Status);
			};

			Tap (Named<Button> (detail, "DownloadButton"));
			Wait (() => detail.ViewModel.IsDownloaded, "the download");
			Assert.Contains (DownloadStatus.InProgress, statuses);
			Assert.Equal (DownloadStatus.Complete, statuses.Last ());
			var file = MMCache.CreateAsync ().Result.PathToFileAsync (detail.ViewModel.Magazine.PDFUrl).Result;
			// The cached file must equal byte for byte the PDF in the Data folder, the folder the
			// shared server serves by default.
			Assert.Equal (File.ReadAllBytes (Path.Combine (AppContext.BaseDirectory, "Data", "pdf", "mag01-fr.pdf")), File.ReadAllBytes (file.Path));

			Tap (Named<Button> (detail, "ViewButton"));
			Wait (() => Device.Intents.Any (i => i.Type == "application/pdf"), "the PDF viewer");
			var intent = Device.Intents.Last ();
			Assert.Equal (global::Android.Content.Intent.ActionView, intent.Action);
			// Viewing sends an ActionView intent of type application/pdf whose data path is the
			// cached file.
			Assert.Equal (file.Path, intent.Data.Path);
		}

		[Fact]
		public void InAppPurchaseFailsUnpaidAndMakesTheIssueReadableWhenBought ()
		{
			Start (server, "fr");
			var detail = OpenDetail (OpenList (), 0);
			var buy = Named<Button> (detail, "InAppButton");

			Tap (buy);
			Assert.Equal (AppResources.NoProductsFoundOnStoreMessage, Answer ("OK").Message);
			// With no product in the billing store, the first tap shows the no-products message,
			// yet a PurchaseActivity has still been started.
			Assert.Contains (Device.Activities, a => a is PurchaseActivity);

			BillingStandIn.AddProduct ("mag01", "Pelmeni Hebdo 12", "2,99 €");
			Tap (buy);
			Assert.Equal ("L'achat a échoué.", Answer ("OK").Message);
			Assert.False (detail.ViewModel.IsReadable);

			// The product alone makes the purchase fail and the issue stays unreadable. Adding a
			// purchase for the same id, mag01, lets the third tap succeed.
			BillingStandIn.AddPurchase ("mag01");
			Tap (buy);
			Wait (() => detail.ViewModel.IsReadable, "the bought issue to be readable");
			Assert.True (Named<Button> (detail, "DownloadButton").IsVisible);
		}

		[Fact]
		public void SettingsListLogoutOnlyWhenLoggedInAndClose ()
		{
			Start (server, "fr");
			var list = OpenList ();
			var settings = OpenSettings (list);
			Assert.Equal (new[] { "Restaurer les achats", "Vider le cache", "Langue", "À propos" }, SettingTitles (settings));

			Tap (settings.ToolbarItems.Single (t => t.Text == "Fermer"));
			Assert.Same (list, WaitPage<PelmeZosListView> ());

			User.LoginAsync ("marc@example.com", "zo2099").Wait ();
			// After a login made directly through User, a newly opened settings page lists the
			// logout row first.
			Assert.Equal ("Se déconnecter", SettingTitles (OpenSettings (list)) [0]);
		}

		[Fact]
		public void LogoutAsksAndRemovesTheMember ()
		{
			Start (server, "fr");
			User.LoginAsync ("marc@example.com", "zo2099").Wait ();
			var settings = OpenSettings (OpenList ());

			TapSetting (settings, "Se déconnecter");
			// Answering Non to the confirmation keeps the member logged in. Oui logs out, confirms
			// in a second dialog, and the row then disappears asynchronously.
			Answer ("Non");
			Assert.NotNull (User.CurrentUser ());

			TapSetting (settings, "Se déconnecter");
			Answer ("Oui");
			Assert.Equal ("Vous êtes déconnecté.", Answer ("OK").Message);
			Assert.Null (User.CurrentUser ());
			Wait (() => !SettingTitles (settings).Contains ("Se déconnecter"), "the logout row to go");
		}

		[Fact]
		public void RestorePurchasesRemembersThemOrSaysThereAreNone ()
		{
			Start (server, "fr");
			var settings = OpenSettings (OpenList ());

			TapSetting (settings, "Restaurer les achats");
			Assert.Equal ("Aucun achat à restaurer.", Answer ("OK").Message);

			BillingStandIn.AddPurchase ("com.mm.mag02");
			TapSetting (settings, "Restaurer les achats");
			// The success message comes asynchronously, so the test waits for the dialog instead
			// of answering one at once.
			Wait (() => Device.OpenDialogs.Any (d => d.Message == "Vos achats sont restaurés."), "the success message");
			Assert.True (DependencyService.Get<IStore> ().IsProductPurchased ("com.mm.mag02"));
		}

		[Fact]
		public void EmptyCacheDeletesDownloadsAndClearsCheckMarks ()
		{
			Start (server, "fr");
			var list = OpenList ();
			var detail = OpenDetail (list, 0);
			LogIn (detail, "anna@example.com", "pelmeni1");
			Wait (() => detail.ViewModel.IsReadable, "the login");
			Tap (Named<Button> (detail, "DownloadButton"));
			Wait (() => detail.ViewModel.IsDownloaded, "the download");
			var file = MMCache.CreateAsync ().Result.PathToFileAsync (detail.ViewModel.Magazine.PDFUrl).Result.Path;
			var check = Rows (list) [0].FindViewById<ImageView> (PelmeZo.Android.Resource.Id.CheckImageView);
			Wait (() => check.Visibility == ViewStates.Visible, "the check mark");

			Device.PressBack ();
			var settings = OpenSettings (list);
			TapSetting (settings, "Vider le cache");
			Answer ("Oui");
			Assert.Equal ("Le cache est vide.", Answer ("OK").Message);
			// After confirmation the downloaded file is deleted and the check mark on the row
			// found earlier goes invisible again.
			Assert.False (File.Exists (file));
			Wait (() => check.Visibility == ViewStates.Invisible, "the check mark to go");
		}

		[Fact]
		public void AboutShowsTheAboutText ()
		{
			Start (server, "nl");
			TapSetting (OpenSettings (OpenList ()), "Over");

			var about = WaitPage<AboutPage> ();
			// The about page holds exactly one label.
			Assert.StartsWith ("PelmeZo brengt", about.Descendants ().OfType<Label> ().Single ().Text);
		}

		[Fact]
		public void CustomViewsTakeTheirFontsAndTheScrollViewLocks ()
		{
			Start (server, "fr");
			var context = Device.CurrentActivity;

			// MMTextView reads font name, size and colour from its attributes, and the font name
			// becomes a .ttf asset path. An unknown font throws a Java RuntimeException, and
			// without size or colour it falls back to 10 and opaque black.
			var text = new MMTextView (context, new AttributeSet (("app:text_font_name", "MMMETROSCRIPT-Regular"), ("app:text_font_size", "18"), ("app:text_font_color", "#FF0000")));
			Assert.Equal ("MMMETROSCRIPT-Regular.ttf", text.Typeface.AssetPath);
			Assert.Equal (18, text.TextSize);
			Assert.Equal (unchecked ((int)0xFFFF0000), text.CurrentTextColor.ToArgb ());
			Assert.Throws<Java.Lang.RuntimeException> (() => new MMTextView (context, new AttributeSet (("app:text_font_name", "Missing"))));
			var plain = new MMTextView (context, new AttributeSet (("app:text_font_name", "DroidSans")));
			Assert.Equal ((10f, unchecked ((int)0xFF000000)), (plain.TextSize, plain.CurrentTextColor.ToArgb ()));

			// Without attributes, MMButton uses bold DroidSans and MMEditText uses plain DroidSans
			// at size 12.
			Assert.Equal ("DroidSans-Bold.ttf", new MMButton (context, null).Typeface.AssetPath);
			var edit = new MMEditText (context, null);
			Assert.Equal (("DroidSans.ttf", 12f), (edit.Typeface.AssetPath, edit.TextSize));

			var scroll = new LockableScrollView (context, null);
			var down = MotionEvent.Obtain (0, 0, MotionEventActions.Down, 0, 0, 0);
			Assert.True (scroll.OnTouchEvent (down));
			scroll.ScrollingEnabled = false;
			// The same Down event is handled while scrolling is enabled and refused once
			// ScrollingEnabled is false; a Move is not intercepted either.
			Assert.False (scroll.OnTouchEvent (down));
			Assert.False (scroll.OnInterceptTouchEvent (MotionEvent.Obtain (0, 0, MotionEventActions.Move, 0, 0, 0)));
		}

		[Fact]
		public void FetchProductReportsTheStoresProductOrItsError ()
		{
			Start (server, "fr");
			var store = DependencyService.Get<IStore> ();
			var fetched = new List<ProductEventArgs> ();
			ProductsEventHandler onFetched = (sender, e) => fetched.Add (e);
			store.OnProductFetched += onFetched;
			// The handler is removed in finally because DependencyService hands out one shared
			// store, which later tests in the collection also use.
			try {
				BillingStandIn.AddProduct ("com.mm.mag02", "Ecrans Trimestre 3", "4,99 €");
				// The id asked for in capitals still finds the lower-case product, and the event
				// reports the store's lower-case identifier.
				store.FetchProduct ("COM.MM.MAG02");
				Wait (() => fetched.Count == 1, "the product");
				Assert.Equal (("Ecrans Trimestre 3", "com.mm.mag02", "4,99 €"), (fetched [0].ProductTitle, fetched [0].ProductIdentifier, fetched [0].LocalizedPrice));

				store.FetchProduct ("unknown");
				var dialog = Answer ("OK");
				Assert.Equal (("Erreur", "Ce numéro n'est pas en vente dans le magasin."), (dialog.Title, dialog.Message));
				// An unknown id raises no event and shows an error dialog instead, so the list
				// still holds only the first product.
				Assert.Single (fetched);
			} finally {
				store.OnProductFetched -= onFetched;
			}
		}

		[Fact]
		public void TranslationsFollowTheChosenCultureAndTheDevice ()
		{
			Start (server, "fr");

			Assert.Equal ("Hebdomadaire", new TranslateExtension { Text = "FilterWeekly" }.ProvideValue (null));
			Assert.Equal ("NoSuchKey", new TranslateExtension { Text = "NoSuchKey" }.ProvideValue (null));
			Assert.Equal ("Erreur", App.LocalizedString ("Error"));

			Device.Locale = "nl-BE";
			// TranslateExtension and App.LocalizedString follow the French culture chosen at
			// start, and an unknown key comes back as itself. RULocalizer follows the device
			// locale once it is set to nl-BE.
			Assert.Equal ("Wekelijks", RULocalizer.Localize ("FilterWeekly", null));
		}
	}
}
