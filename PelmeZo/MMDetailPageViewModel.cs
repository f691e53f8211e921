/*
 * Drives one issue's detail page. UpdateStatusAsync recomputes IsReadable and IsDownloaded. It
 * runs on construction, on every login and logout, after each download attempt and after a
 * successful purchase. Downloads hand their progress object to the page before they start.
 * Purchases go through the platform store, whose result events are listened to only while a
 * purchase is pending. Every setter raises PropertyChanged only when the value really changes, so
 * bound views see each change once.
 */
using System;
using System.ComponentModel;
using System.Threading.Tasks;
using Acr.XamForms.UserDialogs;
using Xamarin.Forms;

namespace PelmeZo
{
    /// <summary>
    /// One issue's detail: the member form, the download, the in-app purchase, and what the page
    /// shows, which follows whether the issue is readable (logged in, or bought) and downloaded.
    /// </summary>
    public class MMDetailPageViewModel : INotifyPropertyChanged
    {
        Magazine _magazine;
        string _email;
        string _password;
        IDownloadProgress _downloadProgress;
        bool _isReadable;
        bool _isDownloaded;

        /// <summary>
        /// Fetched once from DependencyService in the constructor; purchases and status checks all
        /// use this instance.
        /// </summary>
        IStore Store;

        public MMDetailPageViewModel(Magazine magazine)
        {
            Magazine = magazine;
            Store = DependencyService.Get<IStore>();
            // The refresh is started and not awaited; the empty continuation does nothing with its
            // result or failure.
            User.OnUserLogin += (sender, e) => UpdateStatusAsync().ContinueWith(delegate { });
            User.OnUserLogout += (sender, e) => UpdateStatusAsync().ContinueWith(delegate { });
            UpdateStatusAsync().ContinueWith(delegate { });
        }

        public event PropertyChangedEventHandler PropertyChanged;

        public Magazine Magazine {
            get { return _magazine; }
            set
            {
                if (value == _magazine)
                    return;
                _magazine = value;
                OnPropertyChanged("Magazine");
            }
        }

        public string Email {
            get { return _email; }
            set
            {
                // Ordinal comparison is exact and case-sensitive; two nulls count as equal, so no
                // event is raised.
                if (StringComparer.Ordinal.Equals(_email, value))
                    return;
                _email = value;
                OnPropertyChanged("Email");
            }
        }

        public string Password {
            get { return _password; }
            set
            {
                if (StringComparer.Ordinal.Equals(_password, value))
                    return;
                _password = value;
                OnPropertyChanged("Password");
            }
        }

        public IDownloadProgress DownloadProgress {
            get { return _downloadProgress; }
            set
            {
                if (value == _downloadProgress)
                    return;
                _downloadProgress = value;
                OnPropertyChanged("DownloadProgress");
            }
        }

        public bool IsReadable {
            get { return _isReadable; }
            set
            {
                if (_isReadable == value)
                    return;
                _isReadable = value;
                OnPropertyChanged("IsReadable");
                // IsNotReadable has no field of its own, so its change is announced together with
                // IsReadable.
                OnPropertyChanged("IsNotReadable");
            }
        }

        public bool IsNotReadable { get { return !IsReadable; } }

        public bool IsDownloaded {
            get { return _isDownloaded; }
            set
            {
                if (_isDownloaded == value)
                    return;
                _isDownloaded = value;
                OnPropertyChanged("IsDownloaded");
            }
        }

        public Task<User> LoginAsync()
        {
            return User.LoginAsync(Email, Password);
        }

        public async Task DownloadMagazine()
        {
            ICache cache = await MMCache.CreateAsync();
            IFileDownloader downloader = cache.GetFile(Magazine.PDFUrl);
            // Published before the download starts, so a bound progress view follows it from the
            // first byte.
            DownloadProgress = downloader.Progress;
            try
            {
                await downloader.DownloadFileAsync();
            }
            catch (Exception exception)
            {
                // On failure the progress is reset and the exception's message is shown; the
                // status is still refreshed afterwards.
                downloader.Progress.Reset();
                await DependencyService.Get<IUserDialogService>().AlertAsync(exception.Message, AppResources.Error, AppResources.Ok);
            }
            await UpdateStatusAsync();
        }

        public void PurchaseMagazine()
        {
            // Detaching first means repeated purchase taps leave each handler attached only once,
            // so one store result runs each handler once.
            StopListeningToStore();
            Store.OnProductPurchasedSucceed += OnPurchaseSucceed;
            Store.OnProductPurchasedFailed += OnPurchaseFailed;
            Store.PurchaseProduct(Magazine.StoreIdentifier);
        }

        void OnPurchaseSucceed(object sender, ProductPurchasedEventArgs eventArgs)
        {
            // The handlers do not read the event arguments; the first success or failure ends the
            // listening.
            StopListeningToStore();
            UpdateStatusAsync().ContinueWith(delegate { });
        }

        /// <summary>
        /// async void because it is an event handler; the alert is awaited inside it.
        /// </summary>
        async void OnPurchaseFailed(object sender, ProductPurchasedEventArgs eventArgs)
        {
            StopListeningToStore();
            await DependencyService.Get<IUserDialogService>().AlertAsync(AppResources.PurchaseFailedMessage, AppResources.Error, AppResources.Ok);
        }

        void StopListeningToStore()
        {
            Store.OnProductPurchasedSucceed -= OnPurchaseSucceed;
            Store.OnProductPurchasedFailed -= OnPurchaseFailed;
        }

        async Task UpdateStatusAsync()
        {
            // Logged in, or this issue bought: a logged-out reader who bought it still reads it.
            // When the user is logged in, the store is not asked.
            IsReadable = User.IsUserLoggedIn() || Store.IsProductPurchased(Magazine.StoreIdentifier);
            IsDownloaded = await Magazine.MagazineIsDownloaded();
        }

        public virtual void OnPropertyChanged(string propertyName)
        {
            // The handler is copied first, so an unsubscribe between the check and the call cannot
            // leave a null delegate to invoke.
            var handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
