/*
 * Talks to the web service through one shared HttpClient. Every request goes through SendAsync,
 * which returns the body as text. Each method then parses that text, wrapping parse failures in
 * ParsingResponseException. The catalogue is compared with the last JSON kept in Settings, and a
 * login answer is checked for an error field before it is parsed.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using PelmeZo.Helpers;

namespace PelmeZo
{
	/// <summary>
	/// The publisher's web service over HTTP: a failed request becomes NoInternetConnectionException,
	/// an unreadable answer ParsingResponseException.
	/// </summary>
	public class WebServiceDralelor : IWebServices
	{
		/// <summary>
		/// One static client serves every instance and every request.
		/// </summary>
		static readonly HttpClient Client = new HttpClient ();

		IWebEndPoint EndPoint = Factory.GetInstanceWebEndPoint ();

		/// <summary>
		/// A catalogue equal to the last one read throws MagazineJsonIsTheSameException; a new one
		/// is parsed and remembered.
		/// </summary>
		public async Task<QueryResult<List<Magazine>>> GetMagazinesAsync ()
		{
			// The request is passed as a delegate, so it starts inside SendAsync's try and its
			// failures are converted there.
			string json = await SendAsync (() => Client.GetAsync (EndPoint.GetMagazinesEndPoint));

			if (json == Settings.JsonMagazine) {
				throw new MagazineJsonIsTheSameException ();
			}

			var result = new QueryResult<List<Magazine>> ();
			try {
				result.Response = await ParserMagazines.ParseAsync (json);
			} catch (Exception ex) {
				throw new ParsingResponseException (ex);
			}

			// Stored only after a successful parse, so an unreadable catalogue is parsed again
			// next time instead of being reported as unchanged.
			Settings.JsonMagazine = json;
			return result;
		}

		public async Task<User> LoginAsync (String login, String password)
		{
			var form = new FormUrlEncodedContent (new Dictionary<string, string> {
				{ "email", login },
				{ "password", password }
			});
			string json = await SendAsync (() => Client.PostAsync (EndPoint.LoginUserEndPoint, form));

			JToken error;
			try {
				// A body that is not a JSON object also fails here and becomes
				// ParsingResponseException.
				error = JObject.Parse (json) ["error"];
			} catch (Exception ex) {
				throw new ParsingResponseException (ex);
			}

			if (error != null) {
				// An expired subscription becomes an Exception carrying a readable message; any
				// other error value counts as a wrong login or password.
				if ((int)error == WebServiceErrorCodes.SubscriptionExpired) {
					throw new Exception (AppResources.SubscriptionExpiredMessage);
				}
				throw new InvalidLoginPasswordException ();
			}

			return await ParserLogin.ParseAsync (json);
		}

		public async Task<List<News>> GetNewsAsync ()
		{
			string json = await SendAsync (() => Client.GetAsync (EndPoint.NewsEndPoint));
			try {
				return JsonConvert.DeserializeObject<List<News>> (json);
			} catch (Exception ex) {
				throw new ParsingResponseException (ex);
			}
		}

		static async Task<string> SendAsync (Func<Task<HttpResponseMessage>> request)
		{
			try {
				using (var response = await request ()) {
					// Any non-success status throws HttpRequestException, so a 500 answer is also
					// reported as NoInternetConnectionException.
					response.EnsureSuccessStatusCode ();
					return await response.Content.ReadAsStringAsync ();
				}
			} catch (HttpRequestException ex) {
				throw new NoInternetConnectionException (ex);
			} catch (TaskCanceledException ex) {
				throw new NoInternetConnectionException (ex);
			}
		}
	}
}
