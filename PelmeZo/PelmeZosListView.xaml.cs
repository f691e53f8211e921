/*
 * Main magazine list page. The constructor subscribes to language broadcasts, adds a Settings
 * toolbar button that opens MMSettingsPage modally, builds the XAML, appends a news banner and
 * binds to Factory's shared list view model. It then loads magazines once. Each appearance reloads
 * the news, and tapping a magazine pushes its detail page.
 */
using System;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;


namespace PelmeZo
{
    public partial class PelmeZosListView : ContentPage
    {
        PelmeZosListViewModel _viewModel;

        NewsBanner NewsBanner;

        public PelmeZosListView()
        {
            NavigationPage.SetBackButtonTitle(this, string.Empty);

            // A null source accepts the message from any MMLanguageSelectionPage, and
            // OnChangeLanguage fits the handler because its page parameter is optional.
            MessagingCenter.Subscribe<MMLanguageSelectionPage>(this, MMLanguageSelectionPage.LanguageChangedEventName, OnChangeLanguage, null);

            ToolbarItem tbi = new ToolbarItem("Settings", "settingsIcon.png",
                () =>
                {
                    var settingsPage = new MMSettingsPage();
                    var navigationPage = new NavigationPage(settingsPage)
                    {
                        BarBackgroundColor = Color.Black,
                        BarTextColor = MMConstants.MMRed
                    };
                    Navigation.PushModalAsync(navigationPage, true);
                });
            ToolbarItems.Add(tbi);

            InitializeComponent();

            //Add the NewsBanner at the top
            NewsBanner = new NewsBanner(MMConstants.ScreenWidth, 45, "leftArrow", "rightArrow");
            // This must follow InitializeComponent, because MainLayout is assigned from XAML
            // there.
            MainLayout.Children.Add(NewsBanner);

            // Factory returns a single view model, so every list page shares the same data.
            ViewModel = Factory.GetInstanceOfListViewModel();

            BindingContext = ViewModel;

            // Loads the magazines at startup; being async void, it runs without the constructor
            // waiting for it.
            OnChangeLanguage();
        }


        public PelmeZosListViewModel ViewModel
        {
            get { return _viewModel; }
            set
            {
                if (_viewModel == value)
                    return;
                _viewModel = value;
                OnPropertyChanged("ViewModel");
            }
        }


        protected override async void OnAppearing()
        {
            base.OnAppearing();

            await NewsBanner.NewsBannerViewModel.LoadNewsAsync();
        }

        async void MagazineTapped(object sender, ItemTappedEventArgs args)
        {
            // A tapped item that is not a Magazine reaches the view model as null.
            await Navigation.PushAsync(new PelmeZoDetailPageRendered(new MMDetailPageViewModel(args.Item as Magazine)));
        }

        async void OnChangeLanguage(MMLanguageSelectionPage page = null)
        {
            await ViewModel.LoadMagazinesAsync();
        }
    }
}
