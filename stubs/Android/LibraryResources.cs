// Stands in for the Resource classes of the Android libraries, whose ids the app's Resource.UpdateIdValues assigns.

namespace PCLStorage
{
	/// <summary>
	/// Every id in these stubs stays 0 until Resource.UpdateIdValues assigns it, and ProgressWheel
	/// stays null; the libraries' generated Resource classes start with ids of their own.
	/// </summary>
	public static class Resource
	{
		public static class String
		{
			public static int ApplicationName;
			public static int Hello;
		}
	}
}

namespace Acr.XamForms.UserDialogs.Droid
{
	/// <summary>Acr's dialogs are drawn by AndroidHUD: the same resources, and two more strings.</summary>
	public class Resource : AndroidHUD.Resource
	{
		public new static class String
		{
			public static int ApplicationName;
			public static int Hello;
			public static int library_name;
		}
	}
}

namespace AndroidHUD
{
	public class Resource
	{
		public static class Attribute
		{
			public static int ahBarColor;
			public static int ahBarLength;
			public static int ahBarWidth;
			public static int ahCircleColor;
			public static int ahDelayMillis;
			public static int ahRadius;
			public static int ahRimColor;
			public static int ahRimWidth;
			public static int ahSpinSpeed;
			public static int ahText;
			public static int ahTextColor;
			public static int ahTextSize;
		}
		public static class Drawable
		{
			public static int ic_errorstatus;
			public static int ic_successstatus;
			public static int roundedbg;
			public static int roundedbgdark;
		}
		public static class Id
		{
			public static int loadingImage;
			public static int loadingProgressBar;
			public static int loadingProgressWheel;
			public static int textViewStatus;
		}
		public static class Layout
		{
			public static int loading;
			public static int loadingimage;
			public static int loadingprogress;
		}
		public static class String
		{
			public static int library_name;
		}
		public static class Styleable
		{
			public static int ProgressWheel_ahBarColor;
			public static int ProgressWheel_ahBarLength;
			public static int ProgressWheel_ahBarWidth;
			public static int ProgressWheel_ahCircleColor;
			public static int ProgressWheel_ahDelayMillis;
			public static int ProgressWheel_ahRadius;
			public static int ProgressWheel_ahRimColor;
			public static int ProgressWheel_ahRimWidth;
			public static int ProgressWheel_ahSpinSpeed;
			public static int ProgressWheel_ahText;
			public static int ProgressWheel_ahTextColor;
			public static int ProgressWheel_ahTextSize;
			public static int [] ProgressWheel;
		}
	}
}

namespace SQLite.Net.Platform.XamarinAndroid
{
	public static class Resource
	{
		public static class String
		{
			public static int ApplicationName;
			public static int Hello;
		}
	}
}

namespace ModernHttpClient
{
	public static class Resource
	{
		public static class String
		{
			public static int library_name;
		}
	}
}

namespace Xamarin.InAppBilling
{
	public static class Resource
	{
		public static class String
		{
			public static int library_name;
		}
	}
}
