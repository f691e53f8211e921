/*
 * Drives the launched Android app from xunit tests the way a user would. Tests in the "app"
 * collection share one PublisherServer through PublisherFixture. Assembly-wide parallelization is
 * off because every helper works on static state: Device, Settings, User, MMCache and HOME. Each
 * test calls Start first to reset the device, billing, settings, login and cache, then launch the
 * app. After that, tests combine the wait, find, tap and dialog helpers, and each helper blocks
 * until the screen it expects appears.
 */
using System;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using PelmeZo.Helpers;
using Publisher;
using Xamarin.Forms;
using Xamarin.InAppBilling;
using Xunit;
using Device = AndroidHost.Device;
using AListView = Android.Widget.ListView;
using ATextView = Android.Widget.TextView;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

namespace PelmeZo.Tests
{
	/// <summary>
	/// The publisher stand-in on 127.0.0.1, shared by the tests of the one collection.
	/// </summary>
	public sealed class PublisherFixture : IDisposable
	{
		/// <summary>
		/// Started when xunit builds the single fixture for the collection, and stopped by Dispose
		/// after the collection's last test.
		/// </summary>
		public PublisherServer Server { get; } = PublisherServer.Start ();

		public void Dispose () => Server.Dispose ();
	}

	/// <summary>
	/// Test classes marked [Collection("app")] get this one PublisherFixture through their
	/// constructor.
	/// </summary>
	[CollectionDefinition ("app")]
	public class AppCollection : ICollectionFixture<PublisherFixture>
	{
	}

	/// <summary>
	/// Acts on the device as a person would: starts the app, taps, types, answers dialogs.
	/// </summary>
	public static class Person
	{
		/// <summary>
		/// A Guid in "N" format gives every run its own folder, so runs never share files.
		/// </summary>
		public static readonly string Home = Path.Combine (Path.GetTempPath (), "pelmezo-tests-" + Guid.NewGuid ().ToString ("N"));

		/// <summary>The personal folder is HOME's: a fresh one before anything reads it.</summary>
		[ModuleInitializer]
		internal static void UseFreshHome ()
		{
			// The folder is created before HOME points at it, so the first read of the personal
			// folder finds an existing directory.
			Directory.CreateDirectory (Home);
			Environment.SetEnvironmentVariable ("HOME", Home);
		}

		public static readonly string[] StoreIds = { "mag01", "com.mm.mag02", "com.mm.mag03" };

		/// <summary>Starts the app through MainActivity with the language stored (null: a first start), logged out, nothing bought or cached.</summary>
		public static Page Start (PublisherServer server, string language = "fr")
		{
			Device.Reset ();
			BillingStandIn.Clear ();
			Settings.WebEndPointSettings = server.BaseUrl;
			Settings.LanguageSettings = language;
			// Storing null under each id removes purchases recorded by earlier tests, such as the
			// values RuleTests writes under "com.mm.mag02" and "mag01".
			foreach (var id in StoreIds)
				Settings.AppSettings.AddOrUpdateValue<string> (id, null);

			// Device, billing and settings are reset before this launch, so the app starts with
			// the server URL and language already in place.
			Device.Launch (typeof (PelmeZo.Android.MainActivity).Assembly);
			// A login left over from an earlier test is undone with the current user's own id.
			if (User.IsUserLoggedIn ())
				User.LogoutAsync (User.CurrentUser ().UserId).Wait ();
			// Files cached by earlier tests are purged so that no download counts as already
			// present.
			MMCache.CreateAsync ().Result.PurgeCacheAsync ().Wait ();
			Wait (() => Device.CurrentPage != null);
			return Device.CurrentPage;
		}

		public static void Wait (Func<bool> condition, string what = "the screen to change")
		{
			// A false from Device.WaitFor fails the test, and the message names what was awaited,
			// for example "timed out waiting for IntroPage".
			Assert.True (Device.WaitFor (condition), "timed out waiting for " + what);
		}

		public static T WaitPage<T> () where T : Page
		{
			Wait (() => Device.CurrentPage is T, typeof (T).Name);
			return (T)Device.CurrentPage;
		}

		public static T Named<T> (Page page, string name) where T : Element => page.FindByName<T> (name);

		/// <summary>
		/// Single throws when no button, or more than one button, has the text, so the title must
		/// be unique on the page.
		/// </summary>
		public static Button ButtonTitled (Page page, string text) => page.Descendants ().OfType<Button> ().Single (b => b.Text == text);

		public static void Tap (Element element) => Device.Tap (element);

		/// <summary>Presses a button of the dialog showing, once it shows; returns the dialog.</summary>
		public static AndroidHost.Dialog Answer (string button)
		{
			// A null from WaitForDialog fails the test here rather than at Press.
			var dialog = Device.WaitForDialog ();
			Assert.NotNull (dialog);
			dialog.Press (button);
			return dialog;
		}

		/// <summary>From the intro page, the "open" button: the list page once its magazines are loaded.</summary>
		public static PelmeZosListView OpenList ()
		{
			Tap (ButtonTitled (WaitPage<IntroPage> (), AppResources.OpenAppButtonTitle));
			var list = WaitPage<PelmeZosListView> ();
			// The loading flag alone is not enough: the native rows must also match the view
			// model, for example 2 magazines and 2 rows, before Rows, Titles or OpenDetail read
			// them.
			Wait (() => !list.ViewModel.IsLoadingMagazines && Rows (list).Length == list.ViewModel.Magazines.Count, "the rows");
			return list;
		}

		/// <summary>
		/// Finds the Forms list named "MagazineListView" and returns the native Android ListView
		/// that renders it.
		/// </summary>
		public static AListView NativeList (PelmeZosListView list) => (AListView)Device.NativeViewOf (Named<RUListViewRendered> (list, "MagazineListView"));

		/// <summary>
		/// The cast throws if any row is not a MagazineListViewCell.
		/// </summary>
		public static PelmeZo.Android.MagazineListViewCell[] Rows (PelmeZosListView list) => NativeList (list).Rows.Cast<PelmeZo.Android.MagazineListViewCell> ().ToArray ();

		public static string Text (global::Android.Views.View row, int id) => row.FindViewById<ATextView> (id).Text;

		public static string[] Titles (PelmeZosListView list) => Rows (list).Select (r => Text (r, PelmeZo.Android.Resource.Id.TitleTextView)).ToArray ();

		public static PelmeZoDetailPageRendered OpenDetail (PelmeZosListView list, int row)
		{
			Device.TapRow (Named<RUListViewRendered> (list, "MagazineListView"), row);
			return WaitPage<PelmeZoDetailPageRendered> ();
		}

		public static void LogIn (PelmeZoDetailPageRendered detail, string email, string password)
		{
			Device.Run (() => {
				// Both entries are filled in a single Device.Run call before the test looks for
				// the button.
				Named<Entry> (detail, "EmailEntry").Text = email;
				Named<Entry> (detail, "PasswordEntry").Text = password;
			});
			var login = Named<Button> (detail, "LoginButton");
			// The tap waits until the page has enabled the button in response to the entered text.
			Wait (() => login.IsEnabled, "the login button");
			Tap (login);
		}

		public static MMSettingsPage OpenSettings (Page page)
		{
			// Exactly one toolbar item may be titled "Settings", or Single throws.
			Tap (page.ToolbarItems.Single (t => t.Text == "Settings"));
			return WaitPage<MMSettingsPage> ();
		}

		public static string[] SettingTitles (MMSettingsPage page) => page.ViewModel.Settings.Select (s => s.Title).ToArray ();

		public static void TapSetting (MMSettingsPage page, string title)
		{
			// The row index comes from the view model's titles in order. An unknown title gives
			// IndexOf -1, which is passed to TapRow unchanged.
			Device.TapRow (page.Descendants ().OfType<ListView> ().Single (), Array.IndexOf (SettingTitles (page), title));
		}
	}
}
