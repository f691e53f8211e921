using System;
using System.Net.Http;
using PCLStorage;
using Newtonsoft.Json;
using PelmeZo.Helpers;

namespace PelmeZo
{
	/// <summary>
	/// Fixed addresses for the catalogue, user login and news list; only the login address uses
	/// HTTPS. The web end point setting, when set, replaces their scheme, host and port.
	/// </summary>
	public class WebEndPointMock : IWebEndPoint
	{
		public WebEndPointMock ()
		{
		}

		public string GetMagazinesEndPoint {
			get {
				return Relocate ("http://www.catalogue-host.example/Magazines.json");
			}
		}

		public string LoginUserEndPoint {
			get {
				return Relocate ("https://publisher.example/app/login.php");
			}
		}

		public string NewsEndPoint {
			get {
				return Relocate ("http://publisher.example/app/news_list.php");
			}
		}

		static string Relocate (string address)
		{
			if (Settings.WebEndPointSettings == null)
				return address;

			var endPoint = new Uri (Settings.WebEndPointSettings);
			var builder = new UriBuilder (address) {
				Scheme = endPoint.Scheme,
				Host = endPoint.Host,
				Port = endPoint.Port
			};
			return builder.Uri.ToString ();
		}
	}
}
