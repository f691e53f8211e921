using System.Threading.Tasks;
using Android.Content;
using Xamarin.Forms;

[assembly: Dependency (typeof (PelmeZo.Android.PDFViewer_Android))]

namespace PelmeZo.Android
{
	/// <summary>
	/// Hands the cached PDF to the device's PDF viewer.
	/// </summary>
	public class PDFViewer_Android : IPDFViewer
	{
		public async Task ShowMagazineAsync (Magazine magazine)
		{
			var file = await (await MMCache.CreateAsync ()).PathToFileAsync (magazine.PDFUrl);

			var intent = new Intent (Intent.ActionView);
			intent.SetDataAndType (global::Android.Net.Uri.FromFile (new Java.IO.File (file.Path)), "application/pdf");
			intent.SetFlags (ActivityFlags.NoHistory);
			Forms.Context.StartActivity (intent);
		}
	}
}
