/*
 * Shows a one-line news ticker: a four-column grid holding a previous arrow, a red NEWS label, a
 * vertical roll of headline labels and a next arrow. Every headline label is as tall as the
 * banner, and the grid clips to its bounds, so only one headline shows; the roll is slid up by
 * whole banner heights to pick which. A NewsBannerViewModel created in the constructor raises
 * OnNewsLoaded, and DisplayNews then rebuilds the roll from its NewsCollection. Arrow taps move
 * currentNewsIndex and animate the roll, and the headline reached gets a tap handler that opens
 * its Url.
 */
using System;
using Xamarin.Forms;

namespace PelmeZo
{
    public class NewsBanner : ContentView
    {
        StackLayout titleRoll;
        StackLayout accessoryLabelContainer;
        StackLayout previousLabelContainer;
        StackLayout currentLabelContainer;

        LabelWithFontRendered accessoryLabel;
        LabelWithFontRendered previousLabel;
        LabelWithFontRendered currentLabel;

        NewsBannerViewModel newsBannerViewModel;

        Image NextImage;
        StackLayout nextImageContainer;
        Image PreviousImage;
        StackLayout previousImageContainer;

        Grid mainLayout;

        /// <summary>
        /// Index of the headline in view, shared by TitleRoll.Children and
        /// NewsBannerViewModel.NewsCollection; kept between 0 and count minus one by OnButtonTapped
        /// and reset to 0 by DisplayNews.
        /// </summary>
        int currentNewsIndex = 0;

        public NewsBanner(double width, double height, string previousSource, string nextSource)
        {
            HorizontalOptions = LayoutOptions.FillAndExpand;
            VerticalOptions = LayoutOptions.End;
            WidthRequest = width;
            HeightRequest = height;
            MinimumHeightRequest = height;
            BackgroundColor = Color.Black;

            // The roll's children are stacked with no spacing, so headline i starts exactly i
            // banner heights from the top, which is what the translation in OnButtonTapped relies
            // on.
            TitleRoll = new StackLayout
            {
                Spacing = 0.0,
                HeightRequest = HeightRequest,
                HorizontalOptions = LayoutOptions.Center,
                Orientation = StackOrientation.Vertical
            };

            // Both arrows get the same tap handler; the out parameters keep references to the
            // images so OnButtonTapped can tell which one was tapped.
            PreviousImageContainer = BuildImage(previousSource, out PreviousImage);
            NextImageContainer = BuildImage(nextSource, out NextImage);

            // Built after the arrows and reads HeightRequest, which must already be set above; the
            // same holds for every Build method.
            MainLayout = BuildGridLayout();

            MainLayout.Children.Add(PreviousImageContainer);
            Grid.SetColumn(PreviousImageContainer, 0);
            Grid.SetRow(PreviousImageContainer, 0);

            AccessoryLabelContainer = BuildAccessoryLabel();
            MainLayout.Children.Add(AccessoryLabelContainer);
            Grid.SetColumn(AccessoryLabelContainer, 1);
            Grid.SetRow(AccessoryLabelContainer, 0);

            MainLayout.Children.Add(TitleRoll);
            Grid.SetColumn(TitleRoll, 2);
            Grid.SetRow(TitleRoll, 0);

            MainLayout.Children.Add(NextImageContainer);
            Grid.SetColumn(NextImageContainer, 3);
            Grid.SetRow(NextImageContainer, 0);

            Content = MainLayout;

            // Created only after MainLayout and TitleRoll exist, because the OnNewsLoaded handler
            // rebuilds them; the banner shows no headlines until the view model raises that event.
            NewsBannerViewModel = new NewsBannerViewModel();
            NewsBannerViewModel.OnNewsLoaded += (object sender, EventArgs e) => { DisplayNews(); };
        }

        StackLayout TitleRoll
        {
            get { return titleRoll; }
            set
            {
                // Like the other private view properties here, raises PropertyChanged only when a
                // different instance is assigned; assigning the same one does nothing.
                if (titleRoll == value)
                    return;

                titleRoll = value;
                OnPropertyChanged("TitleRoll");
            }
        }

        StackLayout AccessoryLabelContainer
        {
            get { return accessoryLabelContainer; }
            set
            {
                if (accessoryLabelContainer == value)
                    return;

                accessoryLabelContainer = value;
                OnPropertyChanged("AccessoryLabelContainer");
            }
        }
        StackLayout PreviousLabelContainer
        {
            get { return previousLabelContainer; }
            set
            {
                if (previousLabelContainer == value)
                    return;

                previousLabelContainer = value;
                OnPropertyChanged("PreviousLabelContainer");
            }
        }
        StackLayout CurrentLabelContainer
        {
            get { return currentLabelContainer; }
            set
            {
                if (currentLabelContainer == value)
                    return;

                currentLabelContainer = value;
                OnPropertyChanged("CurrentLabelContainer");
            }
        }

        LabelWithFontRendered AccessoryLabel
        {
            get { return accessoryLabel; }
            set
            {
                if (accessoryLabel == value)
                    return;

                accessoryLabel = value;
                OnPropertyChanged("AccessoryLabel");
            }
        }
        LabelWithFontRendered PreviousLabel
        {
            get { return previousLabel; }
            set
            {
                if (previousLabel == value)
                    return;

                previousLabel = value;
                OnPropertyChanged("PreviousLabel");
            }
        }
        LabelWithFontRendered CurrentLabel
        {
            get { return currentLabel; }
            set
            {
                if (currentLabel == value)
                    return;

                currentLabel = value;
                OnPropertyChanged("CurrentLabel");
            }
        }

        public NewsBannerViewModel NewsBannerViewModel
        {
            get { return newsBannerViewModel; }
            set
            {
                if (newsBannerViewModel == value)
                    return;

                newsBannerViewModel = value;
                OnPropertyChanged("NewsBannerViewModel");
            }
        }

        StackLayout NextImageContainer
        {
            get { return nextImageContainer; }
            set
            {
                if (nextImageContainer == value)
                    return;

                nextImageContainer = value;
                OnPropertyChanged("NextImageContainer");
            }
        }
        StackLayout PreviousImageContainer
        {
            get { return previousImageContainer; }
            set
            {
                if (previousImageContainer == value)
                    return;

                previousImageContainer = value;
                OnPropertyChanged("PreviousImageContainer");
            }
        }

        Grid MainLayout
        {
            get { return mainLayout; }
            set
            {
                if (mainLayout == value)
                    return;

                mainLayout = value;
                OnPropertyChanged("MainLayout");
            }
        }

        Grid BuildGridLayout()
        {
            Grid grid = new Grid
            {
                VerticalOptions = LayoutOptions.Start,
                IsClippedToBounds = true,
                HeightRequest = HeightRequest,
                HorizontalOptions = LayoutOptions.FillAndExpand
            };

            // A single fixed-height row; DisplayNews later resizes it to hold the whole roll.
            grid.RowDefinitions.Add(new RowDefinition { Height = HeightRequest });

            // Star widths 2:2:4:2 give the roll 40% of the width and each other column 20%; for a
            // 300-wide banner that is 60, 60, 120 and 60.
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(2, GridUnitType.Star) });
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(2, GridUnitType.Star) });
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(4, GridUnitType.Star) });
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(2, GridUnitType.Star) });

            return grid;
        }

        StackLayout BuildAccessoryLabel()
        {
            AccessoryLabel = new LabelWithFontRendered()
            {
                HorizontalOptions = LayoutOptions.Start,
                VerticalOptions = LayoutOptions.Center,
                FontName = "DroidSans-Bold",
                FontSize = 12,
                TextColor = MMConstants.MMRed,
                Text = "NEWS"
            };

            // Vertical padding of (height - 15) / 2 centers a label about 15 units tall; a 40-high
            // banner gets 12.5 above and below.
            return new StackLayout
            {
                Padding = new Thickness(0, (HeightRequest - 15) / 2),
                HeightRequest = HeightRequest,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Children = { AccessoryLabel }
            };
        }

        LabelWithFontRendered BuildTitleLabel(News news)
        {
            // Each label is exactly one banner height tall, which is the step OnButtonTapped
            // translates by.
            return new LabelWithFontRendered()
            {
                MinimumHeightRequest = HeightRequest,
                HeightRequest = HeightRequest,
                YAlign = TextAlignment.Center,
                XAlign = TextAlignment.Start,
                HorizontalOptions = LayoutOptions.Center,
                FontName = "DroidSans",
                FontSize = 10,
                TextColor = MMConstants.MMBorderNewsGray,
                Text = news.Title
            };
        }

        StackLayout BuildImage(string source, out Image image)
        {
            Image img = new Image
            {
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.Center,
                Aspect = Aspect.AspectFit,
                WidthRequest = 30,
                HeightRequest = 30,
                Source = ImageSource.FromFile(source)
            };

            // Assigned before the recognizer is built, so CommandParameter is this same Image
            // instance and OnButtonTapped can compare it by reference.
            image = img;

            var tapGestureRecognizer = new TapGestureRecognizer()
            {
                Command = new Command(OnButtonTapped),
                CommandParameter = image
            };

            // Square container one banner height wide; the padding (height - 30) / 2 centers the
            // 30-unit image vertically, e.g. 5 above and below in a 40-high banner.
            return new StackLayout
            {
                Padding = new Thickness(0, (HeightRequest - 30) / 2),
                MinimumWidthRequest = HeightRequest,
                WidthRequest = HeightRequest,
                HeightRequest = HeightRequest,
                VerticalOptions = LayoutOptions.Start,
                GestureRecognizers = { tapGestureRecognizer },
                Children = { img }
            };

        }
        /// <summary>
        /// Rebuilds the roll from scratch and resets to the first headline, moving the roll back
        /// to it.
        /// </summary>
        void DisplayNews()
        {
            currentNewsIndex = 0;
            TitleRoll.TranslationY = 0;
            TitleRoll.Children.Clear();

            foreach (News news in NewsBannerViewModel.NewsCollection)
            {
                TitleRoll.Children.Add(BuildTitleLabel(news));
            }

            // Grows row 0 to the height of all labels so the roll is laid out in full while the
            // clipped grid shows only one; 5 headlines in a 40-high banner give 200.
            MainLayout.RowDefinitions[0].Height = HeightRequest * TitleRoll.Children.Count;

            // Attaches the open-link tap to the first headline, index 0.
            AddTapGestureRecognizerToCurrentNews();
        }

        async void OnButtonTapped(object sender)
        {
            // The parameter is the tapped Image; anything other than PreviousImage is treated as
            // the next arrow.
            if (sender == PreviousImage)
            {
                if (currentNewsIndex > 0)
                    currentNewsIndex--;
            }
            else
            {
                // With an empty collection Count - 1 is -1, so the index stays at 0.
                if (currentNewsIndex < NewsBannerViewModel.NewsCollection.Count - 1)
                    currentNewsIndex++;
            }

            // Slides the roll up by index banner heights over 250 ms; index 2 in a 40-high banner
            // moves it to -80.
            await TitleRoll.TranslateTo(0, -(HeightRequest * currentNewsIndex), 250, Easing.CubicInOut);

            // Runs after the animation finishes, so the headline just reached gets its tap
            // handler.
            AddTapGestureRecognizerToCurrentNews();
        }

        void AddTapGestureRecognizerToCurrentNews()
        {
            // Handlers are added lazily, one per headline the first time it is shown; the count
            // check keeps a revisited headline from getting a second one, and the bounds check
            // covers an empty roll.
            if (TitleRoll.Children.Count > currentNewsIndex && TitleRoll.Children[currentNewsIndex].GestureRecognizers.Count == 0)
            {
                // Uses the News at the same index, relying on DisplayNews having added labels in
                // NewsCollection order.
                var tapGestureRecognizer = new TapGestureRecognizer()
                {
                    Command = new Command(OnNewsTapped),
                    CommandParameter = NewsBannerViewModel.NewsCollection[currentNewsIndex]
                };

                TitleRoll.Children[currentNewsIndex].GestureRecognizers.Add(tapGestureRecognizer);
            }
        }

        void OnNewsTapped(object sender)
        {
            // The parameter is the News bound in AddTapGestureRecognizerToCurrentNews; its Url
            // must be an absolute URI, since the Uri constructor throws otherwise.
            News news = sender as News;
            Device.OpenUri(new Uri(news.Url));
        }
    }
}
