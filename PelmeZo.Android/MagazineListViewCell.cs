using System;
using System.Threading.Tasks;
using Android.Content;
using Android.Graphics;
using Android.Util;
using Android.Views;
using Android.Views.Animations;
using Android.Widget;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using Koush;

namespace PelmeZo.Android {
	/// <summary>
	/// List item view for a magazine
	/// </summary>
	public class MagazineListViewCell : LinearLayout, IUrlImageViewCallback {
        /// <summary>
        /// Initializes a new instance of the <see cref="PelmeZo.Android.MagazineListViewCell"/> class.
        /// </summary>
        /// <param name="c">Context.</param>
        public MagazineListViewCell (global::Android.Content.Context c) : base (c) {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="PelmeZo.Android.MagazineListViewCell"/> class.
        /// </summary>
        /// <param name="context">Context.</param>
        /// <param name="attrs">Attributes.</param>
		public MagazineListViewCell(Context context, IAttributeSet attrs) : base(context, attrs) {
		}
        /// <summary>
        /// Gets the Year text view.
        /// </summary>
        /// <value>The Year text view.</value>
        private TextView YearTextView { get; set; }
        /// <summary>
        /// Gets the Title text view.
        /// </summary>
        /// <value>The Title text view.</value>
        private TextView TitleTextView { get; set; }
        /// <summary>
        /// Gets the Descriptiopn text view.
        /// </summary>
        /// <value>The Descriptiopn text view.</value>
        private TextView DescriptionTextView { get; set; }
        /// <summary>
        /// Gets the iamge view.
        /// </summary>
        /// <value>The image view.</value>
		private ImageView ImageView { get; set; }
        /// <summary>
        /// Gets the placeholder image view.
        /// </summary>
        /// <value>The placeholder image view.</value>
		private ImageView PlaceholderImageView { get; set; }
        /// <summary>
        /// Gets the check image view.
        /// </summary>
        /// <value>The check image view.</value>
		private ImageView CheckImageView { get; set; }
        /// <summary>
        /// Gets the check text view.
        /// </summary>
        /// <value>The check text view.</value>
		private TextView CheckTextView { get; set; }

        /// <summary>
        /// Gets or sets the magazine.
        /// </summary>
        /// <value>The magazine.</value>
        private Magazine _magazine;
        public Magazine Magazine {
            get{ return _magazine; }
            set {
                _magazine = value;
                // The value must not be null, and the cell must come from Inflate, since the views
                // are only assigned in SetupChildren.
                YearTextView.Text = _magazine.Year;
                TitleTextView.Text = _magazine.Title;
                DescriptionTextView.Text = _magazine.Description;

                // Listen for app login / logout
                User.OnUserLogout -= UserLoggedOut;
                // The setter runs every time the cell is rebound, so the handler is removed before
                // it is added; this keeps at most one logout handler on the cell.
                User.OnUserLogout += UserLoggedOut;

                // Listen for updates from the MMCache, once whatever the number of binds
                Xamarin.Forms.MessagingCenter.Unsubscribe<MMCache, string>(this, MMConstants.MessagingFileDownloaded);
                Xamarin.Forms.MessagingCenter.Subscribe<MMCache, string>(this, MMConstants.MessagingFileDownloaded, (sender, url) => {
                    // Magazine is read when the message arrives rather than captured, so a reused
                    // cell refreshes only for the issue it shows now.
                    if(Magazine != null){
                        if(url == Magazine.PDFUrl) {
                            // The update starts without waiting, and the empty continuation drops
                            // its result.
                            UpdateDownloadedStatus().ContinueWith( delegate{});
                        }
                    }
                });

                // Listen for the MMCache being emptied
                Xamarin.Forms.MessagingCenter.Unsubscribe<MMCache>(this, MMConstants.MessagingCachePurged);
                Xamarin.Forms.MessagingCenter.Subscribe<MMCache>(this, MMConstants.MessagingCachePurged, (sender) => {
                    UpdateDownloadedStatus().ContinueWith( delegate{});
                });

                LoadImage();
                UpdateDownloadedStatus().ContinueWith( delegate{});
            }
        }

        /// <summary>
        /// Back on the screen: listen for logout again
        /// </summary>
        protected override void OnAttachedToWindow ()
        {
            base.OnAttachedToWindow ();
            User.OnUserLogout -= UserLoggedOut;
            User.OnUserLogout += UserLoggedOut;
        }

        /// <summary>
        /// Off the screen, as when the list discards the cell: the static event must not keep it
        /// </summary>
        protected override void OnDetachedFromWindow ()
        {
            User.OnUserLogout -= UserLoggedOut;
            base.OnDetachedFromWindow ();
        }

        /// <summary>
        /// Restore our flags to their default state on user logout
        /// </summary>
        /// <param name="sender">Sender.</param>
        /// <param name="e">Event data.</param>
        private void UserLoggedOut(object sender, EventArgs e)
        {
            UpdateDownloadedStatus().ContinueWith( delegate{});
        }

		/// <summary>
		///  update the download ststus
		/// </summary>
		private async Task UpdateDownloadedStatus(){
            IStore store = DependencyService.Get<IStore>();
            bool wasEverPurchased = false;
            // A logged-in user counts as having bought every issue, whatever the store reports.
            // The mark needs a purchase and a file on the device.
            if (User.IsUserLoggedIn() || store.IsProductPurchased(Magazine.StoreIdentifier)) {
                wasEverPurchased = true;
            }
            bool isDownloaded = await Magazine.MagazineIsDownloaded();
            if(wasEverPurchased && isDownloaded) {
                CheckImageView.Visibility = ViewStates.Visible;
                CheckTextView.Visibility = ViewStates.Visible;
            }  else {
                // Invisible keeps the mark's space in the layout, so the row does not shift when
                // the mark appears or goes.
                CheckImageView.Visibility = ViewStates.Invisible;
                CheckTextView.Visibility = ViewStates.Invisible;
            }
        }

        /// <summary>
        /// Create an inflate an instance of a view for a magazine
        /// </summary>
        /// <returns>The inflate.</returns>
        /// <param name="parent">Parent container.</param>
        public static MagazineListViewCell Inflate (ViewGroup parent) {
			// The view is created without being attached to the parent, so the list can add it.
			// The layout's root must be a MagazineListViewCell or the cast throws.
			MagazineListViewCell itemView = (MagazineListViewCell)LayoutInflater.From(parent.Context).
				Inflate(Resource.Layout.MagazinesListViewItemLayout, parent, false);

            // This must run before Magazine is set, or the setter finds null views.
            itemView.SetupChildren();
            return itemView;
        }

        /// <summary>
        /// Loads the cover image with a placeholder, cached for one day
        /// </summary>
        private void LoadImage() {
            // The cover is cached for 86400000 ms (24 × 60 × 60 × 1000, one day). Passing this as
            // the callback makes OnLoaded run once the cover is set.
            UrlImageViewHelper.SetUrlDrawable(ImageView, Magazine.CoverUrl, Resource.Drawable.CoverPlaceholder, 86400000L, this);
        }

        /// <summary>
        /// Both fades last 300 ms, so the cover comes in while the placeholder goes out.
        /// </summary>
        public void OnLoaded (ImageView p0, global::Android.Graphics.Bitmap android, string p2, bool p3)
        {
            AlphaAnimation fadeInAnimation = new AlphaAnimation(0f, 1f);
            fadeInAnimation.Duration = 300;
            ImageView.StartAnimation(fadeInAnimation);

            AlphaAnimation fadeOutAnimation = new AlphaAnimation(0.3f, 0f);
            fadeOutAnimation.Duration = 300;
            PlaceholderImageView.StartAnimation(fadeOutAnimation);
        }

        /// <summary>
        /// Find the child views and add our custom font
        /// </summary>
        private void SetupChildren()
        {
            // The font files must be present in the app assets.
            using (Typeface ChunkTypeface = Typeface.CreateFromAsset(Xamarin.Forms.Forms.Context.Assets, "MMMETROSCRIPT-Regular.ttf"))
            using (Typeface TitleTypeface = Typeface.CreateFromAsset(Xamarin.Forms.Forms.Context.Assets, "DroidSans-Bold.ttf"))
            using (Typeface DescriptionTypeface = Typeface.CreateFromAsset(Xamarin.Forms.Forms.Context.Assets, "DroidSans.ttf"))
            {
                // Each id must exist in the inflated layout, or the later calls on these views
                // fail.
                YearTextView = (TextView)FindViewById(Resource.Id.YearTextView);
                TitleTextView = (TextView)FindViewById(Resource.Id.TitleTextView);
                DescriptionTextView = (TextView)FindViewById(Resource.Id.DescriptionTextView);
                ImageView = (ImageView)FindViewById(Resource.Id.CoverImageView);
                PlaceholderImageView = (ImageView)FindViewById(Resource.Id.CoverImageViewPlaceholder);
                CheckTextView = (TextView)FindViewById(Resource.Id.CheckTextView);
                CheckImageView = (ImageView)FindViewById(Resource.Id.CheckImageView);

                YearTextView.SetTypeface(ChunkTypeface, TypefaceStyle.Normal);
                YearTextView.SetTextColor(MMConstants.MMRed.ToAndroid());

                TitleTextView.SetTypeface(TitleTypeface, TypefaceStyle.Normal);

                DescriptionTextView.SetTypeface(DescriptionTypeface, TypefaceStyle.Normal);
                DescriptionTextView.SetTextColor(global::Android.Graphics.Color.Gray);

                CheckTextView.SetTypeface(DescriptionTypeface, TypefaceStyle.Normal);
                CheckTextView.SetTextColor(global::Android.Graphics.Color.Gray);
            }
        }
    }
}
