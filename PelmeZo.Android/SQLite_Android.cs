/*
 * Supplies the shared code's ISQLite dependency on Android, registered with the Xamarin.Forms
 * DependencyService by the assembly attribute, as a database file in the app's personal folder.
 */
using System;
using Xamarin.Forms;
using PelmeZo.Helpers;
using System.IO;

[assembly: Dependency (typeof (PelmeZo.Android.SQLite_Android))]

namespace PelmeZo.Android
{
	public class SQLite_Android:ISQLite
	{
		public SQLite_Android ()
		{
		}

		#region ISQLite implementation

		public SQLite.Net.SQLiteConnection GetConnection ()
		{
			var sqliteFilename = "PelmeZoDataBase.db3";
			string documentsPath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal); // Documents folder
			var path = Path.Combine(documentsPath, sqliteFilename);

			var platform = new SQLite.Net.Platform.XamarinAndroid.SQLitePlatformAndroid();
			// Each call opens a new connection; this class neither caches nor shares one.
			return new SQLite.Net.SQLiteConnection(platform, path);
		}

		#endregion
	}
}
