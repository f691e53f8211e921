/*
 * XAML markup extension that turns its Text key into a string from the embedded
 * PelmeZo.AppResources resources.
 */
using System;
using System.Globalization;
using System.Reflection;
using System.Resources;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace PelmeZo
{
	[ContentProperty ("Text")]
    public class TranslateExtension : Xamarin.Forms.Xaml.IMarkupExtension
    {
		readonly CultureInfo ci;
        const string ResourceId = "PelmeZo.AppResources";

		public TranslateExtension()
		{
			// The culture is captured once here, so a later change to AppResources.Culture does
			// not affect this instance.
			ci = AppResources.Culture;
		}

		public string Text { get; set; }

		public object ProvideValue(IServiceProvider serviceProvider)
		{
			if (Text == null)
				return string.Empty;

			// A new ResourceManager is built on each lookup.
			var resmgr = new ResourceManager(ResourceId, typeof(TranslateExtension).GetTypeInfo().Assembly);
            
			var translation = resmgr.GetString(Text, ci);

			if (translation == null) {
				translation = Text; // HACK: returns the key, which GETS DISPLAYED TO THE USER
			}
			
            return translation;
		}
    }
}
