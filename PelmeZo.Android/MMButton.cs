/*
 * A button for layout inflation that applies a bundled bold font and a fixed text size as soon as
 * it is built.
 */
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using Android.Views.Animations;
using PelmeZo;
using PelmeZo.Android;

namespace PelmeZo.Android
{
	public class MMButton : Button
	{
		public MMButton(Context context, IAttributeSet attrs) : base (context, attrs)
		{
			// The bold font asset must be bundled, or construction throws.
			var font = Typeface.CreateFromAsset (context.Assets, "DroidSans-Bold.ttf");   

			this.SetTypeface (font, TypefaceStyle.Normal);

			// TextSize takes scaled pixels, so 12 grows with the user's font-scale setting.
			this.TextSize = 12;
		}
	}
}
