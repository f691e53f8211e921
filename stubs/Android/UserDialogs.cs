// Stands in for the Android side of Acr.XamForms.UserDialogs and for AndroidHUD's loading indicator.
using System.Threading.Tasks;
using Android.Content;

[assembly: Xamarin.Forms.Dependency (typeof (Acr.XamForms.UserDialogs.Droid.UserDialogService))]

namespace Acr.XamForms.UserDialogs.Droid
{
	public class UserDialogService : IUserDialogService
	{
		/// <summary>Shows an alert with one button; the task completes when that button is pressed.</summary>
		public Task AlertAsync (string message, string title = null, string okText = "OK")
		{
			var pressed = new TaskCompletionSource<bool> ();
			AndroidHost.Device.Show (new AndroidHost.Dialog ("UserDialogs", title, message, new [] { okText }, button => pressed.TrySetResult (true), pressed));
			return pressed.Task;
		}

		public void ShowLoading (string title = null)
		{
			AndroidHUD.AndHUD.Shared.Show (Xamarin.Forms.Forms.Context, title);
		}

		public void HideLoading ()
		{
			AndroidHUD.AndHUD.Shared.Dismiss (Xamarin.Forms.Forms.Context);
		}
	}
}

namespace AndroidHUD
{
	/// <summary>The spinning loading indicator over the screen; the device records it.</summary>
	public class AndHUD
	{
		public static AndHUD Shared { get; } = new AndHUD ();

		public void Show (Context context, string status = null)
		{
			AndroidHost.Device.Loading (true, status);
		}

		public void Dismiss (Context context)
		{
			AndroidHost.Device.Loading (false, null);
		}
	}
}
