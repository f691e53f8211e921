using System.Net.Http;
using PCLStorage;
using Newtonsoft.Json;

namespace PelmeZo
{
	/// <summary>
	/// Fixed addresses for the catalogue, user login and news list; only the login address uses
	/// HTTPS.
	/// </summary>
	public class WebEndPointMock : IWebEndPoint
	{
		public WebEndPointMock ()
		{
		}

		public string GetMagazinesEndPoint {
			get {
				return "http://www.catalogue-host.example/Magazines.json";
			}
		}

		public string LoginUserEndPoint {
			get {
				return "https://publisher.example/app/login.php";
			}
		}

		public string NewsEndPoint {
			get {
				return "http://publisher.example/app/news_list.php";
			}
		}
	}
}
