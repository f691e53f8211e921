using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace PelmeZo
{
	/// <summary>
	/// The catalogue comes from the web service and is stored, then always read back from the
	/// database, so an unchanged catalogue or no server gives the stored list.
	/// </summary>
	public class DataSource : IDataSource
	{
		public async Task<QueryResult<List<Magazine>>> GetMagazinesAsync ()
		{
			IDataBase dataBase = Factory.GetInstanceDataBase ();
			Exception noServer = null;

			try {
				var webResult = await Factory.GetInstanceWebServices ().GetMagazinesAsync ();
				await dataBase.InsertMagazinesAsync (webResult.Response);
			} catch (MagazineJsonIsTheSameException) {
			} catch (NoInternetConnectionException ex) {
				noServer = ex;
			}

			var stored = await dataBase.GetMagazinesAsync ();
			// With nothing stored, the reader is told why there is no list.
			if (!stored.HasData && !stored.HasException) {
				stored.Exception = noServer;
			}
			return stored;
		}

		/// <summary>
		/// No server gives no news.
		/// </summary>
		public async Task<List<News>> GetNewsAsync ()
		{
			try {
				return await Factory.GetInstanceWebServices ().GetNewsAsync ();
			} catch (NoInternetConnectionException) {
				return new List<News> ();
			}
		}
	}
}
