using System;
using Xamarin.Forms;

namespace PelmeZo
{
    /// <summary>
    /// Bindable font name for a standard label; the platform renderer loads the font.
    /// </summary>
    public class LabelWithFontRendered : Label
    {
        public static readonly BindableProperty FontNameProperty = BindableProperty.Create<LabelWithFontRendered, string>(p => p.FontName, "Arial");

        public string FontName
        {
            get
            {
                return (string)GetValue(FontNameProperty);
            }
            set
            {
                if (String.Equals(this.FontName, value, StringComparison.Ordinal))
                    return;

                SetValue(FontNameProperty, value);
                OnPropertyChanged("FontName");
            }
        }
    }
}
