using Android.Graphics;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;

[assembly: ExportRenderer (typeof (PelmeZo.LabelWithFontRendered), typeof (PelmeZo.Android.LabelWithFontRenderer))]

namespace PelmeZo.Android
{
	public class LabelWithFontRenderer : LabelRenderer
	{
		protected override void OnElementChanged (ElementChangedEventArgs<Label> e)
		{
			base.OnElementChanged (e);

			if (e.NewElement != null) {
				// The asset file name is FontName plus ".ttf", as for the button's ButtonFont.
				var font = Typeface.CreateFromAsset (Xamarin.Forms.Forms.Context.Assets, ((LabelWithFontRendered)e.NewElement).FontName + ".ttf");

				Control.SetTypeface (font, TypefaceStyle.Normal);
			}
		}
	}
}
