using System.Globalization;
using Xamarin.Forms;

[assembly: Dependency (typeof (PelmeZo.Android.Localize_Android))]

namespace PelmeZo.Android
{
	/// <summary>
	/// The device's culture; Java writes it "fr_BE", .NET "fr-BE".
	/// </summary>
	public class Localize_Android : ILocalize
	{
		public CultureInfo GetCurrentCultureInfo ()
		{
			return new CultureInfo (Java.Util.Locale.Default.ToString ().Replace ("_", "-"));
		}

		public string GetCurrentCultureInfoString ()
		{
			return GetCurrentCultureInfo ().Name;
		}
	}
}
