/*
 * Keeps the observable list of settings rows and the async actions behind them. The constructor
 * builds the rows once, and BuildSettings runs again after a language is picked. Each rebuild
 * overwrites rows by position through AddSetting and trims any surplus, so the bound collection is
 * edited in place rather than replaced. Each action receives the page hosting the list and uses it
 * for alerts and navigation. The logout row appears only while a user is logged in.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Threading.Tasks;
using PelmeZo.Helpers;
using Xamarin.Forms;
using Acr.XamForms.UserDialogs;
namespace PelmeZo
{
    public class MMSettingsViewModel
    {
        public MMSettingsViewModel ()
        {
            Settings = new ObservableCollection<MMSetting> ();
            BuildSettings ();
        }

        public ObservableCollection<MMSetting> Settings { get; set; }

        private void BuildSettings()
        {
            MMSetting logout = new MMSetting (AppResources.LogoutLabel, OnLogout);
            MMSetting restore = new MMSetting (AppResources.RestorePurchaseTitle, OnRestore);
            MMSetting emptyCache = new MMSetting (AppResources.EmptyCacheLabel, OnEmptyCache);
            MMSetting changeLanguage = new MMSetting (AppResources.ChangeLanguageLabel, OnLanguage);
            MMSetting about = new MMSetting (AppResources.AboutLabel, OnAbout);
            // nextIndex counts the rows written so far, and the logout row shifts every later row
            // by one. Signed in, restore lands at index 1 and nextIndex ends at 5; signed out,
            // restore lands at 0 and nextIndex ends at 4.
            int nextIndex = 0;

            if (User.IsUserLoggedIn ()) {
                this.AddSetting (logout, nextIndex++);
            }
            this.AddSetting (restore, nextIndex++);
            this.AddSetting (emptyCache, nextIndex++);
            this.AddSetting (changeLanguage, nextIndex++);
            this.AddSetting (about, nextIndex++);
            // A row left over from a longer list (signed out since) goes.
            while (this.Settings.Count > nextIndex) {
                this.Settings.RemoveAt (nextIndex);
            }
        }

        /// <summary>
        /// Writes into a position when that slot exists and appends otherwise. Callers must supply
        /// indices in increasing order from zero, because any index past the end simply appends at
        /// the end.
        /// </summary>
        public void AddSetting (MMSetting setting, int index)
        {
            if (this.Settings.Count > index) {
                this.Settings [index] = setting;
            } else {
                this.Settings.Add (setting);    
            }
        }

        public void RemoveSetting (MMSetting setting)
        {
            this.Settings.Remove (setting);
        }

        private async Task OnLogout (Page page)
        {
            bool answer = await page.DisplayAlert(AppResources.LogoutTitle, AppResources.LogoutMessage, AppResources.Yes, AppResources.No);

            if (answer && User.IsUserLoggedIn())
            {
                await User.LogoutAsync(User.CurrentUser().UserId);
                await page.DisplayAlert(AppResources.LogoutTitle, AppResources.LogoutSuccessMessage, AppResources.Ok);
                // BuildSettings puts logout at index 0 only while a user is logged in, so removing
                // index 0 drops that row and leaves the other four.
                Settings.RemoveAt(0);  
            }
        }

        private async Task OnEmptyCache(Page page)
        {
            bool answer = await page.DisplayAlert(AppResources.PurgeTitle, AppResources.PurgeMessage, AppResources.Yes, AppResources.No);
            if (answer)
            {
                try
                {
                    // Only PurgeFailedException is caught and shown as an error alert; any other
                    // exception from creating or purging the cache propagates to the caller.
                    ICache cache = await MMCache.CreateAsync();
                    await cache.PurgeCacheAsync();
                    await page.DisplayAlert(AppResources.PurgeTitle, AppResources.PurgeSuccessMessage, AppResources.Ok);
                }
                catch (PurgeFailedException exception)
                {
                    await page.DisplayAlert(AppResources.Error, exception.Message, AppResources.Ok);  
                }
            }
        }

		private async Task OnLanguage(Page page)
		{
			// The selection page receives OnLanguageSelected and this page as arguments.
			var languageSelectionPage = new MMLanguageSelectionPage (OnLanguageSelected, page);
			await page.Navigation.PushAsync (languageSelectionPage);
		}

        private async Task OnAbout(Page page)
        {
            AboutPage aboutPage = new AboutPage ();
            await page.Navigation.PushAsync(aboutPage);
        }

        private async Task OnRestore(Page page)
        {
            IStore store = DependencyService.Get<IStore>();
            // The result arrives through these events, not through the method's return, so the
            // handlers are attached before RestorePurchases is called. The first result detaches
            // both, so a later restore alerts once.
            PurchasesRestoredEventHandler succeed = null, failed = null;
            succeed = (sender, eventArgs) => {
                store.OnPurchasesRestoredSucceed -= succeed;
                store.OnPurchasesRestoredFailed -= failed;
                var dialogService = DependencyService.Get<IUserDialogService>();
                dialogService.AlertAsync(AppResources.RestorePurchaseSucceedMessage, null, "OK");};
            failed = (sender, eventArgs) => {
                store.OnPurchasesRestoredSucceed -= succeed;
                store.OnPurchasesRestoredFailed -= failed;
                var dialogService = DependencyService.Get<IUserDialogService>();
                dialogService.AlertAsync(AppResources.RestorePurchaseFailedMessage, null, "OK");};
            store.OnPurchasesRestoredSucceed += succeed;
            store.OnPurchasesRestoredFailed += failed;
            // The method returns once the request is issued, without awaiting any result; an alert
            // appears later from whichever handler fires.
            store.RestorePurchases();
        }

		private void OnLanguageSelected(Page parentPage)
		{
			// Rebuilding re-creates every row, so each title is read again from AppResources. The
			// top page is then popped from parentPage's navigation stack.
			BuildSettings ();
			parentPage.Navigation.PopAsync();
		}
    }
}
