using Xamarin.Forms;

namespace PelmeZo
{
	/// <summary>
	/// The shared start: the intro page in a navigation page.
	/// </summary>
	public class App : Application
	{
		public App ()
		{
			MainPage = new NavigationPage (new IntroPage ());
		}

		protected override void OnResume ()
		{
			MessagingCenter.Send<string> ("App", MMConstants.MessagingOnResumeKey);
		}

		/// <summary>
		/// The key's text in the chosen culture.
		/// </summary>
		public static string LocalizedString (string key)
		{
			return AppResources.ResourceManager.GetString (key, AppResources.Culture);
		}
	}
}
