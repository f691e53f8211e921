// Stands in for the Java.* classes the app uses: the base of every Android object, files, locales.
using System;

namespace Java.Lang
{
	/// <summary>Base of every Android object: disposable, as in Xamarin.Android.</summary>
	public class Object : IDisposable
	{
		public void Dispose ()
		{
			Dispose (true);
			GC.SuppressFinalize (this);
		}

		protected virtual void Dispose (bool disposing)
		{
		}
	}

	public class RuntimeException : Exception
	{
		public RuntimeException (string message) : base (message)
		{
		}
	}
}

namespace Java.IO
{
	public class File : Java.Lang.Object
	{
		public File (string path)
		{
			Path = path;
		}

		public string Path { get; }

		public string AbsolutePath => System.IO.Path.GetFullPath (Path);
	}
}

namespace Java.Util
{
	public class Locale : Java.Lang.Object
	{
		readonly string name;

		Locale (string name)
		{
			this.name = name;
		}

		/// <summary>The device's locale, as Java writes it ("fr_BE"); set through AndroidHost.Device.Locale.</summary>
		public static Locale Default => new Locale (AndroidHost.Device.Locale.Replace ('-', '_'));

		public override string ToString () => name;
	}
}
