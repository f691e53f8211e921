/*
 * Stores magazines, their preview URLs and the user in a local SQLite database reached through a
 * platform connection from DependencyService. Each method opens and disposes its own connection
 * and takes the shared static lock; DeleteUserAsync takes it after opening the connection, the
 * others before. The async methods run on Task.Run. Reads wrap the result or the exception in
 * QueryResult, and writes rethrow failures as insert or delete exceptions carrying the items. The
 * constructor creates the tables, so it must run before any query.
 */
namespace PelmeZo
{
	using System;
	using System.Collections.Generic;
	using System.Linq;
	using System.Linq.Expressions;
	using System.Threading.Tasks;
	using SQLite.Net;
	using SQLiteNetExtensions.Extensions;
	using Xamarin.Forms;

	public class DataBase : IDataBase
	{
		/// <summary>
		/// Static, so it serializes database work across every DataBase instance, not only within
		/// one.
		/// </summary>
		private static object locker = new object();

		public DataBase()
		{
			using (SQLiteConnection connection = DependencyService.Get<ISQLite>().GetConnection())
			{
				// Tables must exist before any read or write, which is why construction creates
				// them first.
				connection.CreateTable<Magazine>();
				connection.CreateTable<PreviewURL>();
				connection.CreateTable<User>();
			}
		}

		public async Task<QueryResult<List<Magazine>>> GetMagazinesAsync()
		{
			return await Task.Run(() =>
			{
				lock (locker)
				{
					using (SQLiteConnection connection = DependencyService.Get<ISQLite>().GetConnection())
					{
						QueryResult<List<Magazine>> magazinesResult = new QueryResult<List<Magazine>>();
						try
						{
							// Only magazines whose Version equals the user's language are read, so
							// changing language shows a different set.
							string language = RULocalizer.GetUserLanguage();
							List<Magazine> magazines = connection.GetAllWithChildren<Magazine>(mag => mag.Version == language);

							// With no match, Response is left unset rather than set to an empty
							// list.
							if (magazines.Count > 0)
							{
								// Descending by title, so "Zeta" comes before "Alpha".
								magazinesResult.Response = magazines.OrderByDescending(m => m.Title).ToList();
							}
						}
						catch (Exception ex)
						{
							magazinesResult.Exception = ex;
						}

						return magazinesResult;
					}
				}
			});
		}

		public async Task<QueryResult<Magazine>> GetMagazine(string magazineId)
		{
			return await Task.Run(() =>
			{
				lock (locker)
				{
					using (SQLiteConnection connection = DependencyService.Get<ISQLite>().GetConnection())
					{
						QueryResult<Magazine> magazineResult = new QueryResult<Magazine>();

						try
						{
							string language = RULocalizer.GetUserLanguage();
							// Matches on both language and id, so a magazine stored under another
							// language is not found and Response stays unset.
							Magazine magazine = connection.GetAllWithChildren<Magazine>(mag =>
								mag.Version == language
								&& mag.Id == magazineId).FirstOrDefault();

							if (magazine != null)
							{
								magazineResult.Response = magazine;
							}
						}
						catch (Exception ex)
						{
							magazineResult.Exception = ex;
						}

						return magazineResult;
					}
				}
			});
		}

		public async Task<int> InsertMagazineAsync(Magazine magazine)
		{
			return await Task.Run(() =>
			{
				lock (locker)
				{
					using (SQLiteConnection connection = DependencyService.Get<ISQLite>().GetConnection())
					{
						try
						{
							// Plain Insert, unlike the other writes here, does not replace an
							// existing row.
							return connection.Insert(magazine);
						}
						catch (Exception ex)
						{
							throw new DataBaseInsertException(new List<Magazine>() { magazine }, ex);
						}
					}
				}
			});
		}

		public async Task<int> InsertMagazinesAsync(List<Magazine> magazines)
		{
			return await Task.Run(() =>
			{
				lock (locker)
				{
					using (SQLiteConnection connection = DependencyService.Get<ISQLite>().GetConnection())
					{
						int result;
						try
						{
							// The returned count covers only the magazines, not the previews
							// written below.
							result = connection.InsertOrReplaceAll(magazines);
						}
						catch (Exception ex)
						{
							throw new DataBaseInsertException(magazines, ex);
						}

						// previews
						foreach (var magazine in magazines)
						{
							try
							{
								// Preview rows are written first so that UpdateWithChildren can
								// then store the magazine's links to them.
								connection.InsertOrReplaceAll(magazine.Previews);
								connection.UpdateWithChildren(magazine);
							}
							catch (Exception ex)
							{
								// Throwing here leaves the magazines and any earlier previews
								// already written.
								throw new DataBaseInsertException(magazine.Previews, ex);
							}
						}

						return result;
					}
				}
			});
		}

		public async Task<int> UpdateMagazineAsync(Magazine magazine)
		{
			return await Task.Run(() =>
			{
				lock (locker)
				{
					using (SQLiteConnection connection = DependencyService.Get<ISQLite>().GetConnection())
					{
						try
						{
							// InsertOrReplace also adds the magazine when it is missing, and it
							// writes only this row, not its previews.
							return connection.InsertOrReplace(magazine);
						}
						catch (Exception ex)
						{
							throw new DataBaseInsertException(new List<Magazine>() { magazine }, ex);
						}
					}
				}
			});
		}

		public async Task<User> InsertUserAsync(User user)
		{
			return await Task.Run(() =>
			{
				lock (locker)
				{
					using (SQLiteConnection connection = DependencyService.Get<ISQLite>().GetConnection())
					{
						try
						{
							// A row count of zero yields null instead of the user.
							if (connection.InsertOrReplace(user) > 0)
							{
								return user;
							}

							return null;
						}
						catch (Exception ex)
						{
							throw new DataBaseInsertException(new List<User>() { user }, ex);
						}
					}
				}
			});
		}

		public async Task<int> DeleteUserAsync(string userId)
		{
			return await Task.Run(() =>
			{
				using (SQLiteConnection connection = DependencyService.Get<ISQLite>().GetConnection())
				{
					lock (locker)
					{
						try
						{
							// Deletes by primary key and returns 0 when no user has that id.
							return connection.Delete<User>(userId);
						}
						catch (Exception ex)
						{
							throw new DataBaseDeleteException(new List<string>() { userId }, ex);
						}
					}
				}
			});
		}

		/// <summary>
		/// Synchronous, so the caller blocks on the lock and query; returns the first stored user
		/// with children, or null when there is none.
		/// </summary>
		public User GetUser()
		{
			lock (locker)
			{
				using (SQLiteConnection connection = DependencyService.Get<ISQLite>().GetConnection())
				{
					return connection.GetAllWithChildren<User>().FirstOrDefault();
				}
			}
		}
	}
}
