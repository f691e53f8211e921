// Stand-in for the publisher's web server: computes each answer from the data folder and the request.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Web;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Publisher
{
    sealed class PublisherData
    {
        // Error codes the app knows (PelmeZo.WebServiceErrorCodes).
        const int InvalidCredentials = 0;
        const int SubscriptionExpired = 1;

        // Folders served as files, with the one extension each may serve.
        static readonly Dictionary<string, string> ServedFolders = new Dictionary<string, string>
        {
            ["pdf"] = ".pdf",
            ["images"] = ".png",
            ["news"] = ".html",
        };

        static readonly Dictionary<string, string> ContentTypes = new Dictionary<string, string>
        {
            [".pdf"] = "application/pdf",
            [".png"] = "image/png",
            [".html"] = "text/html; charset=utf-8",
        };

        readonly string folder;
        readonly string baseUrl;

        public PublisherData(string folder, string baseUrl)
        {
            this.folder = Path.GetFullPath(folder);
            this.baseUrl = baseUrl;
        }

        /// <summary>The catalogue, with every "{base}" in its strings replaced by this server's address.</summary>
        public string Catalogue() => PointAtServer(ReadJson("catalogue.json")).ToString(Formatting.None);

        /// <summary>The news list, its addresses pointing at this server.</summary>
        public string News() => PointAtServer(ReadJson("news.json")).ToString(Formatting.None);

        /// <summary>Answers a form body "email=...&amp;password=..." with the user or an error code.</summary>
        public string Login(string formBody)
        {
            var form = HttpUtility.ParseQueryString(formBody ?? "");
            string email = form["email"]?.Trim();
            string password = form["password"];
            if (string.IsNullOrEmpty(email) || string.IsNullOrEmpty(password))
                return Error(InvalidCredentials);

            var user = ((JArray)ReadJson("users.json"))
                .FirstOrDefault(u => string.Equals((string)u["email"], email, StringComparison.OrdinalIgnoreCase));
            if (user == null || (string)user["password"] != password)
                return Error(InvalidCredentials);

            DateTime end = DateTime.ParseExact((string)user["subscriptionEnd"], "yyyy-MM-dd", CultureInfo.InvariantCulture);
            if (end < DateTime.Today)
                return Error(SubscriptionExpired);

            return new JObject
            {
                ["id"] = (string)user["id"],
                ["prenom"] = (string)user["firstName"],
                ["nom"] = (string)user["lastName"],
            }.ToString(Formatting.None);
        }

        /// <summary>
        /// The file a path such as "/pdf/mag01-fr.pdf" names in the data folder, or null when the path
        /// names no served folder, has the wrong extension, or the file does not exist.
        /// </summary>
        public string StaticFile(string path)
        {
            string[] parts = path.Trim('/').Split('/');
            if (parts.Length != 2 || !ServedFolders.TryGetValue(parts[0], out string extension))
                return null;

            string name = Uri.UnescapeDataString(parts[1]);
            if (name.Length == 0 || name.IndexOfAny(Path.GetInvalidFileNameChars()) >= 0 || name.Contains("..")
                || !name.EndsWith(extension, StringComparison.OrdinalIgnoreCase))
                return null;

            string file = Path.Combine(folder, parts[0], name);
            return File.Exists(file) ? file : null;
        }

        public static string ContentTypeOf(string file) =>
            ContentTypes.TryGetValue(Path.GetExtension(file).ToLowerInvariant(), out string type) ? type : "application/octet-stream";

        static string Error(int code) => new JObject { ["error"] = code }.ToString(Formatting.None);

        JToken ReadJson(string name)
        {
            // Dates stay strings: the catalogue and users files hold them as text.
            using (var reader = new JsonTextReader(new StreamReader(Path.Combine(folder, name))) { DateParseHandling = DateParseHandling.None })
                return JToken.Load(reader);
        }

        JToken PointAtServer(JToken token)
        {
            foreach (var value in ((JContainer)token).Descendants().OfType<JValue>().Where(v => v.Type == JTokenType.String).ToList())
                value.Value = ((string)value.Value).Replace("{base}", baseUrl);
            return token;
        }
    }
}
