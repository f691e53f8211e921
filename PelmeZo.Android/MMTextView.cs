/*
 * A TextView that reads its font file name, size and color from custom XML attributes and applies
 * them once, in the constructor; size 10 and black apply when an attribute is absent.
 */
using System;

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
	public class MMTextView : TextView
	{
		public string TextFontName;
		public int TextFontSize = 10;
		public global::Android.Graphics.Color TextFontColor = global::Android.Graphics.Color.Black;

		public MMTextView(Context context, IAttributeSet attrs) : base (context, attrs)
		{
			var attributes = context.Theme.ObtainStyledAttributes(attrs, Resource.Styleable.MMTextAttributes, 0, 0);

			try {
				var indexes = attributes.IndexCount;
				// IndexCount covers only the attributes actually set in the layout, so unset ones
				// keep the field defaults.
				for (int index = 0; index < indexes; index++) {
					var attributeIndex = attributes.GetIndex (index);
					switch (attributeIndex) {
					case Resource.Styleable.MMTextAttributes_text_font_name:
						TextFontName = attributes.GetString(attributeIndex);
						break;
					case Resource.Styleable.MMTextAttributes_text_font_size:
						TextFontSize = attributes.GetInt (attributeIndex, 10);
						break;
					case Resource.Styleable.MMTextAttributes_text_font_color:
						TextFontColor = attributes.GetColor (attributeIndex, (int)global::Android.Graphics.Color.Black);
						break;
					default:
							System.Console.WriteLine ("TAG: Unknown attribute : {0}", attributeIndex);
						break;
					}
				}

				// A font name of Light loads Light.ttf from the app assets.
				var font = Typeface.CreateFromAsset (Xamarin.Forms.Forms.Context.Assets, TextFontName + ".ttf");

				SetTypeface (font, TypefaceStyle.Normal);

				TextSize = TextFontSize;

				SetTextColor (TextFontColor);
			} finally {
				// Returning the typed array in finally frees it even when font loading throws.
				attributes.Recycle ();
			}

		}
	}
}
