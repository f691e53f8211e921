using Xamarin.Forms;

[assembly: Dependency (typeof (PelmeZo.Android.Display_Android))]

namespace PelmeZo.Android
{
	/// <summary>
	/// Screen size in density-independent pixels, the unit Forms lays out in.
	/// </summary>
	public class Display_Android : IDisplay
	{
		public float ScreenWidth {
			get {
				var metrics = Forms.Context.Resources.DisplayMetrics;
				return metrics.WidthPixels / metrics.Density;
			}
		}

		public float ScreenHeight {
			get {
				var metrics = Forms.Context.Resources.DisplayMetrics;
				return metrics.HeightPixels / metrics.Density;
			}
		}
	}
}
