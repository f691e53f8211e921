/*
 * Styles the Forms button type registered below: when a button attaches, it loads the font its
 * ButtonFont names, puts a fixed icon after the text and sets a rounded transparent background.
 */
using Android.Content;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using PelmeZo;
using PelmeZo.Android;
using Android.Graphics;

[assembly: ExportRenderer (typeof (ButtonWithFontAndColorAndImageRendered), typeof (ButtonWithFontAndColorAndImageRenderer))]

namespace PelmeZo.Android
{
    public class ButtonWithFontAndColorAndImageRenderer : ButtonRenderer
    {
        public ButtonWithFontAndColorAndImageRenderer ()
        {
        }

        private ButtonWithFontAndColorAndImageRendered RUButton {
            get {
                return (ButtonWithFontAndColorAndImageRendered)Element;
            }
        }

        protected override void OnElementChanged (ElementChangedEventArgs<Xamarin.Forms.Button> e)
        {
		  
            base.OnElementChanged (e);

            // Detached: there is no element to style.
            if (e.NewElement == null)
                return;

            var button = Control;

            // A ButtonFont of Bold loads Bold.ttf from the app assets.
            var font = Typeface.CreateFromAsset (Xamarin.Forms.Forms.Context.Assets, RUButton.ButtonFont + ".ttf");

            button.SetTypeface (font, TypefaceStyle.Normal);

            var drawable = Resources.GetDrawable (Resource.Drawable.inapp_icon);

            // The relative setter uses the drawable's own bounds, so without this 24 by 14 pixel
            // box the icon would not be drawn.
            drawable.SetBounds (0, 0, 24, 14);

            // The third slot is the end side, which is right of the text in left-to-right layouts.
            button.SetCompoundDrawablesRelative (null, null, drawable, null);

            Control.SetBackgroundDrawable (Resources.GetDrawable (Resource.Drawable.rounded_transparent));

        }

    }
}
