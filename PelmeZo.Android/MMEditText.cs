/*
 * A text field for layout inflation that applies the bundled regular font and a fixed text size in
 * its constructor.
 */
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using Android.Views.Animations;
using Xamarin.Forms;
using PelmeZo;
using PelmeZo.Android;

namespace PelmeZo.Android
{
	public class MMEditText : EditText
	{
		public MMEditText(Context context, IAttributeSet attrs) : base (context, attrs)
		{
			// Loaded from the context's assets; the file must be bundled.
			var font = Typeface.CreateFromAsset (context.Assets, "DroidSans.ttf");   

			this.SetTypeface (font, TypefaceStyle.Normal);

			// The value is in scaled pixels, so 12 follows the user's font-scale setting.
			this.TextSize = 12;
		}
	}
}
