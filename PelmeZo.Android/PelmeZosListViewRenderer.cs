/*
 * Shows and hides the loading indicator to follow the view model's IsLoadingMagazines flag while a
 * PelmeZosListView page is on screen. OnElementChanged takes the view model from the page, shows
 * the indicator at once if loading is already under way, and subscribes to PropertyChanged;
 * Dispose removes that subscription.
 */
using System;
using Xamarin.Forms.Platform.Android;
using Android.Content;
using Xamarin.Forms;
using System.ComponentModel;
using Android.Widget;
using Acr.XamForms.UserDialogs;

[assembly: ExportRenderer (typeof (PelmeZo.PelmeZosListView), typeof (PelmeZo.Android.PelmeZosListViewRenderer))]

namespace PelmeZo.Android
{	
	public class PelmeZosListViewRenderer : PageRenderer
	{
		IUserDialogService DialogService;

		PelmeZosListViewModel ViewModel;

		public PelmeZosListViewRenderer ()
		{
		}

		protected override void OnElementChanged (ElementChangedEventArgs <Xamarin.Forms.Page> e)
		{
			base.OnElementChanged (e);

			if (e.NewElement != null) {
				DialogService = Xamarin.Forms.DependencyService.Get<IUserDialogService>();

				var listView = e.NewElement as PelmeZosListView;
				ViewModel = listView.ViewModel;

				// A load that began before the handler was attached raises no later change event,
				// so its state is applied here.
				if (ViewModel.IsLoadingMagazines) {
					DialogService.ShowLoading ();
				} 			

				ViewModel.PropertyChanged += PropertyDidChange;
			} else {
				Console.WriteLine ("New element is NULL !!!!");
			}
		}

		protected override void Dispose (bool disposing)
		{
			ViewModel.PropertyChanged -= PropertyDidChange;
			base.Dispose (disposing);
		}

		/// <summary>
		/// Only IsLoadingMagazines changes are handled; other property names are ignored.
		/// </summary>
		void PropertyDidChange (object sender, PropertyChangedEventArgs eargs)
		{
			var viewModel = (PelmeZosListViewModel)sender;
			if (eargs.PropertyName == "IsLoadingMagazines") {
				if (viewModel.IsLoadingMagazines) {
					DialogService.ShowLoading ();
				} else {
					DialogService.HideLoading ();
				}
			}
		}

	}


}
