/*
 * Checks each rule and error path once: how magazines are parsed and stored, how the data source
 * reports failure, logout, how the download cache survives a new cache instance, and purchase
 * lookup. xunit builds a new instance for every test, so the constructor restarts the app in "nl"
 * against the shared server each time. The tests reach the app through its static helpers, so they
 * depend on the collection running one test at a time.
 */
using System;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Reflection;
using PelmeZo.Helpers;
using Publisher;
using Xamarin.Forms;
using Xunit;
using static PelmeZo.Tests.Person;

namespace PelmeZo.Tests
{
	/// <summary>
	/// The rules and error paths the jobs rest on, each once.
	/// </summary>
	[Collection ("app")]
	public class RuleTests
	{
		readonly PublisherServer server;

		public RuleTests (PublisherFixture publisher)
		{
			server = publisher.Server;
			Start (server, "nl");
		}

		[Fact]
		public void DataBaseGivesTheReadersLanguageByTitleDescendingWithPreviewsAndReplacesOnReinsert ()
		{
			var magazines = ParserMagazines.ParseAsync (new HttpClient ().GetStringAsync (server.BaseUrl + "/Magazines.json").Result).Result;
			// The feed has five entries alternating between fr and nl. Only the two nl entries
			// should end up stored.
			Assert.Equal (new[] { "fr", "nl", "fr", "nl", "fr" }, magazines.Select (m => m.Version));
			var dataBase = Factory.GetInstanceDataBase ();
			dataBase.InsertMagazinesAsync (magazines).Wait ();
			// Inserting the same list twice checks that the second insert replaces the data:
			// afterwards there are still two magazines with two previews each, not four.
			dataBase.InsertMagazinesAsync (magazines).Wait ();

			var stored = dataBase.GetMagazinesAsync ().Result.Response;
			// Sorting titles in descending order puts "Pelmeni Weekblad 12" (P) before "Beeld
			// Kwartaal 3" (B).
			Assert.Equal (new[] { "Pelmeni Weekblad 12", "Beeld Kwartaal 3" }, stored.Select (m => m.Title));
			Assert.All (stored, m => Assert.Equal (new[] { m.Id, m.Id }, m.Previews.Select (p => p.MagazineId)));
			Assert.Equal (server.BaseUrl + "/images/mag01-preview2.png", stored [0].Previews [1].URL);
			// The same store id is found under nl but has no data under fr.
			Assert.True (dataBase.GetMagazine ("mag01.nl").Result.HasSucceed);
			Assert.False (dataBase.GetMagazine ("mag01.fr").Result.HasData);
		}

		[Fact]
		public void NoServerAndNothingStoredInTheLanguageIsReportedWhileAnUnchangedCatalogueIsNot ()
		{
			// The first fetch stores the catalogue. A second web fetch of the unchanged feed must
			// throw, and the AggregateException from Wait is unwrapped so the assert sees the
			// inner type.
			new DataSource ().GetMagazinesAsync ().Wait ();
			Assert.Throws<MagazineJsonIsTheSameException> (() => {
				try {
					new WebServiceDralelor ().GetMagazinesAsync ().Wait ();
				} catch (AggregateException e) {
					throw e.InnerException;
				}
			});

			// The server is disposed as soon as its URL is taken, so nothing is listening there.
			// The nl data stored earlier still lets the fetch succeed.
			using (var gone = PublisherServer.Start ())
				Settings.WebEndPointSettings = gone.BaseUrl;
			Assert.True (new DataSource ().GetMagazinesAsync ().Result.HasSucceed);
			Assert.Empty (new DataSource ().GetNewsAsync ().Result);

			// With no language there is nothing stored and no server to reach, so the result
			// carries NoInternetConnectionException instead of data.
			Settings.LanguageSettings = null;
			var result = new DataSource ().GetMagazinesAsync ().Result;
			Assert.False (result.HasData);
			Assert.IsType<NoInternetConnectionException> (result.Exception);
		}

		[Fact]
		public void LogoutLeavesNoUserAndAnUnknownUserCannotLogOut ()
		{
			User.LoginAsync ("marc@example.com", "zo2099").Wait ();
			Assert.Equal ("Dubois", Factory.GetInstanceDataBase ().GetUser ().LastName);

			// The first logout succeeds and removes the stored user. A second logout with the same
			// id returns false.
			Assert.True (User.LogoutAsync ("102").Result);
			Assert.Null (Factory.GetInstanceDataBase ().GetUser ());
			Assert.False (User.LogoutAsync ("102").Result);
		}

		[Fact]
		public void CacheIndexOutlivesTheCacheInstanceAndAFailedDownloadIsNotIndexed ()
		{
			string url = server.BaseUrl + "/pdf/mag02-nl.pdf";
			var downloader = MMCache.CreateAsync ().Result.GetFile (url);
			downloader.DownloadFileAsync ().Wait ();
			string index = Path.Combine (MMCache.RootLocation.Path, "MMCacheIndex.bin");
			// The index file is polled until it exists and names the URL, because it may be
			// written after the download task ends.
			Wait (() => File.Exists (index) && File.ReadAllText (index).Contains (url), "the cache index");

			// Clearing the private static fields makes CreateAsync build a new cache, which must
			// then read the index back from disk.
			foreach (var name in new[] { "instance", "CacheIndex" })
				typeof (MMCache).GetField (name, BindingFlags.NonPublic | BindingFlags.Static).SetValue (null, null);
			var cache = MMCache.CreateAsync ().Result;
			Assert.Equal (DownloadStatus.Complete, cache.GetFile (url).Progress.Status);
			string path = cache.PathToFileAsync (url).Result.Path;
			// The cached bytes must match the test data file in the Data folder beside the test
			// assembly.
			Assert.Equal (File.ReadAllBytes (Path.Combine (AppContext.BaseDirectory, "Data", "pdf", "mag02-nl.pdf")), File.ReadAllBytes (path));

			var missing = (MMFileDownloader)cache.GetFile (server.BaseUrl + "/pdf/missing.pdf");
			// GetAwaiter().GetResult() rethrows the HttpRequestException itself, where Wait would
			// wrap it in an AggregateException.
			Assert.ThrowsAny<HttpRequestException> (() => missing.DownloadFileAsync ().GetAwaiter ().GetResult ());
			Assert.True (missing.DownloadFailed);
			Assert.Null (cache.PathToFileAsync (missing.Url).Result);
			Assert.NotEqual (DownloadStatus.Complete, cache.GetFile (missing.Url).Progress.Status);

			// After the purge the file is gone and the URL no longer resolves to a path.
			cache.PurgeCacheAsync ().Wait ();
			Assert.False (File.Exists (path));
			Assert.Null (cache.PathToFileAsync (url).Result);
		}

		[Fact]
		public void PurchaseIsFoundWhateverTheCasingOfItsIdAndAnEmptyValueIsNoPurchase ()
		{
			var store = DependencyService.Get<IStore> ();
			Settings.AppSettings.AddOrUpdateValue ("com.mm.mag02", "com.mm.mag02");
			// The stored value equals the id, and the lookup still succeeds when the id is given
			// in different casing.
			Assert.True (store.IsProductPurchased ("COM.MM.Mag02"));

			// An empty stored value under "mag01" counts as not purchased.
			Settings.AppSettings.AddOrUpdateValue ("mag01", "");
			Assert.False (store.IsProductPurchased ("mag01"));
		}
	}
}
