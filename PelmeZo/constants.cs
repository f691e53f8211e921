/*
 * Declares the contracts that the shared code is written against: web services and their
 * endpoints, file paths, PDF display, cached file downloads with progress, SQLite access, the
 * in-app store and its product ids, network reachability, localization and screen size. It also
 * declares the enums, event delegates and integer constants that these contracts use. The shown
 * code has no implementations, only signatures.
 */
using Xamarin.Forms;
using SQLite.Net;
using SQLite.Net.Interop;
using PCLStorage;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using System;
using System.Collections.Generic;
using System.Net.Http.Headers;
using System.Net.Http;
using Polenter.Serialization;
using System.Linq.Expressions;
using System.Diagnostics.Contracts;
using System.Globalization;

namespace PelmeZo
{
	public interface IWebServices
	{
		Task<QueryResult<List<Magazine>>> GetMagazinesAsync();
		Task<User> LoginAsync(String login, String password);
		Task<List<News>> GetNewsAsync();
	}

	public interface IWebEndPoint
	{
		String GetMagazinesEndPoint {
			get;
		}

		String LoginUserEndPoint {
			get;
		}

		String NewsEndPoint {
			get;
		}
	}

	/// <summary>
	/// Plain int constants, InvalidCredentials is 0 and SubscriptionExpired is 1, so callers
	/// compare raw numbers rather than an enum.
	/// </summary>
	public static class WebServiceErrorCodes
	{
		public const int InvalidCredentials = 0;

		public const int SubscriptionExpired = 1;

	}

	public interface IPathManager
	{
		String GetLibraryPath();
	}

	public interface IPDFViewer
	{
		Task ShowMagazineAsync(Magazine magazine);
	}

	/// <summary>
	/// Progress is reported through the settable Progress object and completion through
	/// OnDownloadCompleted. PathToFileAsync yields a PCLStorage IFile.
	/// </summary>
	public interface IFileDownloader : INotifyPropertyChanged
	{
		event EventHandler OnDownloadCompleted;

		IDownloadProgress Progress { get; set; }

		Task DownloadFileAsync();

		Task<IFile> PathToFileAsync();
	}

	public interface ICache
	{
		/// <summary>
		/// fileName defaults to null when the caller omits it.
		/// </summary>
		IFileDownloader GetFile(string url, string fileName = null);

		Task<IFile> PathToFileAsync(string url);

		Task PurgeCacheAsync();
	}

	/// <summary>
	/// NotStarted is the first member with value 0, so an uninitialized DownloadStatus reads as
	/// NotStarted.
	/// </summary>
	public enum DownloadStatus
	{
		NotStarted,
		Complete,
		InProgress
	}

	/// <summary>
	/// Provide ViewModel with download progress.
	/// </summary>
	public interface IDownloadProgress : INotifyPropertyChanged
	{

		/// <summary>
		/// The interface does not tie this percentage to BytesDownloaded and TotalBytes. Each has
		/// its own setter.
		/// </summary>
		double DownloadPercentage { get; set; }

		ulong BytesDownloaded { get; set; }

		ulong TotalBytes { get; set; }

		DownloadStatus Status { get; set; }

		void Reset();
	}

	public interface ISQLite
	{
		SQLiteConnection GetConnection();
	}

	public interface IDataSource
	{
		Task<QueryResult<List<Magazine>>> GetMagazinesAsync();
		Task<List<News>> GetNewsAsync();
	}

	/// <summary>
	/// All members are asynchronous except GetUser, which returns its User directly.
	/// </summary>
	public interface IDataBase
	{
		Task<QueryResult<List<Magazine>>> GetMagazinesAsync();

		Task<QueryResult<Magazine>> GetMagazine(String magazineId);

		Task<int> InsertMagazineAsync(Magazine magazine);

		Task<int> InsertMagazinesAsync(List<Magazine> magazines);

		Task<int> UpdateMagazineAsync(Magazine magazine);

		Task<User> InsertUserAsync(User user);

		Task<int> DeleteUserAsync(String userId);

		User GetUser();
	}

	/// <summary>
	/// Results arrive through events rather than return values. Purchase and restore each have a
	/// success event and a failure event that share one delegate type.
	/// </summary>
	public interface IStore
	{
		event ProductsEventHandler OnProductFetched;

		event ProductPurchasedEventHandler OnProductPurchasedSucceed;

		event ProductPurchasedEventHandler OnProductPurchasedFailed;

		event PurchasesRestoredEventHandler OnPurchasesRestoredSucceed;

		event PurchasesRestoredEventHandler OnPurchasesRestoredFailed;

		void FetchProduct(String productIdentifier);

		void PurchaseProduct(String productId);

		void RestorePurchases();

		bool IsProductPurchased(String productIdentifier);

	}

	public interface INetwork
	{
		event EventHandler OnNetworkConnectivityChanged;

		event EventHandler OnNetworkConnectivityAvailable;

		NetworkStatus InternetConnectionStatus();
	}

	/// <summary>
	/// NotReachable has the value 0, so a default NetworkStatus means no connection.
	/// </summary>
	public enum NetworkStatus
	{
		NotReachable,

		ReachableViaCarrierDataNetwork,

		ReachableViaWiFiNetwork
	}

	public delegate void ProductsEventHandler(Object sender, ProductEventArgs eventArgs);

	public delegate void StoreConnectedEventHandler(Object sender, StoreConnectedEventArgs eventArgs);

	public delegate void ProductPurchasedEventHandler(Object sender, ProductPurchasedEventArgs eventArgs);

	public delegate void PurchasesRestoredEventHandler(object sender, PurchasesRestoredEventsArgs eventArgs);


	public interface ILocalize
	{
		string GetCurrentCultureInfoString();
		CultureInfo GetCurrentCultureInfo();
	}

	public interface IStoreDataSource
	{
		event ProductIdsEventHandler OnProductsIdsFetched;

		void FetchProductsIds();
	}

	public delegate void ProductIdsEventHandler(Object sender, ProductIdsEventArgs eventArgs);

	public interface IDisplay
	{
		float ScreenWidth {
			get;
		}

		float ScreenHeight {
			get;

		}
	}

	/// <summary>
	/// The enum is internal, unlike the public types around it, so only this assembly can use it.
	/// </summary>
	internal enum ApplicationAuthorizedLanguage
	{
		fr,
		nl
	}

	/// <summary>
	/// Magazine kinds are int constants, Weekly is 0 and Quaterly is 1, so any int can be stored
	/// where a type is expected.
	/// </summary>
	public static class MagazineType
	{
		public const int Weekly = 0;

		public const int Quaterly = 1;

	}

}
