/*
 * Loads news from the data source into AllNewsList and exposes the entries for the current user
 * language as NewsCollection, raising OnNewsLoaded whenever that collection is rebuilt. A language
 * change refilters the cached list without fetching, while the resume message fetches again first.
 */
using System;
using Xamarin.Forms;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Collections.ObjectModel;
using System.Linq;

namespace PelmeZo
{
    public class NewsBannerViewModel
    {
        public ObservableCollection<News> NewsCollection;

        IDataSource DataSource;

        public event EventHandler OnNewsLoaded;

        List<News> AllNewsList = new List<News>();

        public NewsBannerViewModel()
        {
			// The optional page parameter lets PopulateNewsCollection serve both as this callback
			// and as a plain call from LoadNewsAsync.
			MessagingCenter.Subscribe<MMLanguageSelectionPage>(this, MMLanguageSelectionPage.LanguageChangedEventName, PopulateNewsCollection);
            MessagingCenter.Subscribe<string>(this, MMConstants.MessagingOnResumeKey, async (sender) =>
            {
                await LoadNewsAsync();
            });

            DataSource = Factory.GetInstanceDataSource();

            INetwork n = DependencyService.Get<INetwork>();
        }

        public async Task LoadNewsAsync()
        {
            // Replaces the whole list; a failing data source leaves the previous list in place and
            // throws nothing, since both callers are async void.
            try
            {
                AllNewsList = await DataSource.GetNewsAsync();
            }
            catch (Exception)
            {
                return;
            }

            PopulateNewsCollection();
        }

        private void PopulateNewsCollection(MMLanguageSelectionPage page = null)
        {
            string lang = RULocalizer.GetUserLanguage();

            // Enum.IsDefined with a string checks it against the member names; for an unlisted
            // language neither the collection nor the event changes.
            if (Enum.IsDefined(typeof(ApplicationAuthorizedLanguage), lang))
            {
                // Builds a new collection each time, so readers fetch NewsCollection again after
                // the event; an empty match still raises it.
                NewsCollection = new ObservableCollection<News>(AllNewsList.Where(p => p.Version == lang));

                if (OnNewsLoaded != null)
                    OnNewsLoaded(this, new EventArgs());
            }
        }
    }
}
