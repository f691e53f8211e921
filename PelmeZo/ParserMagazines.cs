/*
 * Turns a catalogue JSON string into a flat list of magazines off the calling thread. Each entry
 * under "magazines" yields up to two magazines, one per "fr" or "nl" sub-object, tagged with the
 * entry's store identifier and language.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json.Linq;
using System.Threading.Tasks;

namespace PelmeZo
{
	public class ParserMagazines
	{
		public ParserMagazines ()
		{
		}

		public static async Task<List<Magazine>> ParseAsync(string json){

			return await Task.Run (() => {
				List<Magazine> ms = new List<Magazine> ();
				// A null string gives an empty list instead of a parse failure.
				if (json != null) {
					JObject root = JObject.Parse (json);

					var magazinesList = root ["magazines"];
		
					foreach (var magazine in magazinesList) {
						// Only the French version is added before the Dutch one, so each entry
						// keeps fr-then-nl order.
						Magazine fr = CreateMagazineWithLanguageString (magazine, "fr");
						Magazine nl = CreateMagazineWithLanguageString (magazine, "nl");

						if(fr != null){
							ms.Add (fr);
						}

						if(nl != null ){
							ms.Add (nl);
						}
					}
				}

				return ms;
			});
		}

		static Magazine CreateMagazineWithLanguageString(JToken magazineObject, string languageString){
		
			Magazine m = null;

			if (magazineObject [languageString] != null) {
				
				string jsonString = magazineObject [languageString].ToString ();
				m = Magazine.CreateMagazineWithJson (jsonString);
				m.StoreIdentifier = magazineObject ["storeidentifier"].ToString ();
				m.Version = languageString.ToLower ();
				// Store identifier "abc" with "fr" gives id "abc.fr"; each preview's id then
				// appends its URL, e.g. "abc.fr.<url>".
				m.Id = m.StoreIdentifier + "." + m.Version;


				foreach(PreviewURL url in m.Previews){
					url.Id = m.Id + "." + url.URL;
				}
			} 

			return m;
		}
	}
}
