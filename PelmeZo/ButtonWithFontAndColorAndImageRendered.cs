/*
 * Extends the Xamarin.Forms Button with two bindable properties, a font name that defaults to
 * "Arial" and a float font size that defaults to 16. Each setter returns early when the new value
 * equals the current one, and otherwise stores the value with SetValue and raises
 * OnPropertyChanged with the property's name.
 */
using System;
using Xamarin.Forms;

namespace PelmeZo
{
    /// <summary>
    /// Bindable properties for a standard button that has a font and font size.
    /// </summary>
    public class ButtonWithFontAndColorAndImageRendered : Button
    {
        public static readonly BindableProperty ButtonFontProperty = BindableProperty.Create<ButtonWithFontAndColorAndImageRendered, string>(p => p.ButtonFont, "Arial");

        public string ButtonFont
        {
            get
            {
                return (string)GetValue(ButtonFontProperty);
            }
            set
            {
                // The comparison is ordinal, so names differing only in case count as a change and
                // are stored.
                if (String.Equals(this.ButtonFont, value, StringComparison.Ordinal))
                    return;

                SetValue(ButtonFontProperty, value);
                OnPropertyChanged("ButtonFont");
            }
        }

        public static readonly BindableProperty ButtonFontSizeProperty = BindableProperty.Create<ButtonWithFontAndColorAndImageRendered, float>(p => p.ButtonFontSize, 16);

        public float ButtonFontSize
        {
            get
            {
                return (float)GetValue(ButtonFontSizeProperty);
            }
            set
            {
                // Exact float equality, so any difference, however small, is written and notified.
                if (this.ButtonFontSize == value)
                    return;

                SetValue(ButtonFontSizeProperty, value);
                OnPropertyChanged("ButtonFontSize");
            }
        }
    }

}
