/*
 * Draws the Forms magazine list as a native Android ListView with the filter header above the
 * rows. A MagazineAdapter reads the rows from the element's ItemsSource whenever Android asks for
 * them. A row tap goes back to Forms with the header offset taken off: with one header, position 3
 * is reported as row 2. When ItemsSource changes, the adapter is only told to refresh.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Android.Views;
using Android.Widget;
using Xamarin.Forms.Platform.Android;

[assembly: Xamarin.Forms.ExportRenderer (typeof (PelmeZo.RUListViewRendered), typeof (PelmeZo.Android.RUListViewRenderer))]

namespace PelmeZo.Android
{
	/// <summary>
	/// Shows the magazines as MagazineListViewCell rows under the weekly / quarterly filter header.
	/// </summary>
	public class RUListViewRenderer : ListViewRenderer
	{
		protected override void OnElementChanged (ElementChangedEventArgs<Xamarin.Forms.ListView> e)
		{
			base.OnElementChanged (e);

			if (e.NewElement != null) {
				// The header is added before the adapter is set, an order that older Android
				// ListView versions require.
				Control.AddHeaderView (ListFilterHeaderView.Inflate (Control, Factory.GetInstanceOfListViewModel ().ListFilterViewModel));
				Control.Adapter = new MagazineAdapter (this);
				// Positions count the header row.
				Control.ItemClick += (sender, args) => ((Xamarin.Forms.IListViewController)Element).NotifyRowTapped (args.Position - Control.HeaderViewsCount, null);
				// The first refresh shows whatever ItemsSource already holds.
				ItemsChanged ();
			}
		}

		protected override void OnElementPropertyChanged (object sender, PropertyChangedEventArgs e)
		{
			base.OnElementPropertyChanged (sender, e);

			if (e.PropertyName == Xamarin.Forms.ListView.ItemsSourceProperty.PropertyName)
				ItemsChanged ();
		}

		void ItemsChanged ()
		{
			// The refresh is posted to the main thread, whichever thread changed ItemsSource.
			Xamarin.Forms.Device.BeginInvokeOnMainThread (((BaseAdapter)Control.Adapter).NotifyDataSetChanged);
		}

		class MagazineAdapter : BaseAdapter<Magazine>
		{
			readonly RUListViewRenderer renderer;

			public MagazineAdapter (RUListViewRenderer renderer)
			{
				this.renderer = renderer;
			}

			List<Magazine> Items {
				// The list is rebuilt on every access, so Count and each row lookup copy the whole
				// source. A detached element or a null source counts as an empty list.
				get { return renderer.Element?.ItemsSource?.Cast<Magazine> ().ToList () ?? new List<Magazine> (); }
			}

			public override int Count {
				get { return Items.Count; }
			}

			public override Magazine this [int position] {
				get { return Items [position]; }
			}

			public override long GetItemId (int position)
			{
				return position;
			}

			public override View GetView (int position, View convertView, ViewGroup parent)
			{
				// A recycled row is reused only if it is a MagazineListViewCell; otherwise a new
				// cell is inflated.
				var cell = convertView as MagazineListViewCell ?? MagazineListViewCell.Inflate (parent);
				cell.Magazine = this [position];
				return cell;
			}
		}
	}
}
