/*
 * Builds an Android list header with a title and a two-button radio group that switches a view
 * model's selected magazine type between weekly and quarterly. Inflate creates the view from a
 * layout and stores the view model. SetupChildren then finds the child views, sets their fonts and
 * texts, registers the view as the group's listener and subscribes to a language-change message.
 * OnCheckedChanged maps the checked button to the view model's SelectedType, and OnLanguageChanged
 * reloads the three texts. The view model must be set before SetupChildren runs, because that
 * method reads its titles.
 */
using System;
using Android.Content;
using Android.Views;
using Android.Widget;
using System.Diagnostics;
using Android.OS;
using Android.Util;

namespace PelmeZo.Android
{
	public class ListFilterHeaderView : LinearLayout, RadioGroup.IOnCheckedChangeListener
	{
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private ListFilterViewModel viewModel;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private RadioButton weeklyButton;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private RadioButton quaterlyButton;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private TextView titleTextView;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private RadioGroup radioGroup;

		public ListFilterHeaderView(Context context) : base(context)
		{
		}

		public ListFilterHeaderView(Context context, IAttributeSet attrs) : base(context, attrs)
		{
		}

		private ListFilterViewModel ViewModel
		{
			get{ return this.viewModel; }
			set { this.viewModel = value; }
		}

		private RadioButton WeeklyButton
		{
			get{ return this.weeklyButton; }
			set { this.weeklyButton = value; }
		}

		private RadioButton QuaterlyButton
		{
			get{ return this.quaterlyButton; }
			set { this.quaterlyButton = value; }
		}

		private TextView TitleTextView
		{
			get{ return this.titleTextView; }
			set { this.titleTextView = value; }
		}

		private RadioGroup RadioGroup
		{
			get{ return this.radioGroup; }
			set { this.radioGroup = value; }
		}

		/// <summary>
		/// The cast only succeeds when the layout's root element is this class; attachToRoot is
		/// false, so the caller adds the view to the parent itself.
		/// </summary>
		public static ListFilterHeaderView Inflate(ViewGroup parent, ListFilterViewModel viewModel)
		{
			var inflater = LayoutInflater.From(parent.Context);
			var headerView = (ListFilterHeaderView)inflater.Inflate(Resource.Layout.ListFilterLayout, parent, false);
			// Assigned before SetupChildren, which reads the titles from it.
			headerView.ViewModel = viewModel;
			headerView.SetupChildren();
			return headerView;
		}

		private void SetupChildren()
		{
			// Both typefaces are set on the views inside these using blocks, before the blocks end
			// and dispose them.
			using (var bold = global::Android.Graphics.Typeface.CreateFromAsset (Xamarin.Forms.Forms.Context.Assets, "DroidSans-Bold.ttf")) {
				using (var regular = global::Android.Graphics.Typeface.CreateFromAsset (Xamarin.Forms.Forms.Context.Assets, "DroidSans.ttf")) {
					TitleTextView = FindViewById<TextView> (Resource.Id.TitleTextView);
					WeeklyButton = FindViewById<RadioButton> (Resource.Id.weeklyRadioButton);
					QuaterlyButton = FindViewById<RadioButton> (Resource.Id.quaterlyRadioButton);
					RadioGroup = (RadioGroup)FindViewById (Resource.Id.radioGroup);

					TitleTextView.SetTypeface (bold, global::Android.Graphics.TypefaceStyle.Normal);
					WeeklyButton.SetTypeface (regular, global::Android.Graphics.TypefaceStyle.Normal);
					QuaterlyButton.SetTypeface (regular, global::Android.Graphics.TypefaceStyle.Normal);

					TitleTextView.Text = ViewModel.Title;
					WeeklyButton.Text = ViewModel.WeeklyTitle;
					QuaterlyButton.Text = ViewModel.QuaterlyTitle;

					RadioGroup.SetOnCheckedChangeListener (this);
				}
			}

			// The subscription is made once per SetupChildren call; each language-change message
			// from the selection page calls OnLanguageChanged.
			Xamarin.Forms.MessagingCenter.Subscribe<MMLanguageSelectionPage> (this, MMLanguageSelectionPage.LanguageChangedEventName, OnLanguageChanged);
		}

		#region IOnCheckedChangeListener implementation
		public void OnCheckedChanged (RadioGroup group, int checkedId)
		{
			// The checked button is found by its id and compared by reference with the stored
			// buttons, so any other id leaves SelectedType unchanged.
			var radioButton = (RadioButton)group.FindViewById (checkedId);

			if (radioButton == QuaterlyButton) {
				ViewModel.SelectedType = MagazineType.Quaterly;
			} else if (radioButton == WeeklyButton) {
				ViewModel.SelectedType = MagazineType.Weekly;
			}
		}
		#endregion

		/// <summary>
		/// The page argument is not used; the texts are read again from the view model, as in
		/// SetupChildren.
		/// </summary>
		private void OnLanguageChanged(Xamarin.Forms.Page page)
		{
			TitleTextView.Text = ViewModel.Title;
			WeeklyButton.Text = ViewModel.WeeklyTitle;
			QuaterlyButton.Text = ViewModel.QuaterlyTitle;
		}
	}
}
