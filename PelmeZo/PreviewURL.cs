using SQLiteNetExtensions.Attributes;
using SQLite.Net.Attributes;
using Newtonsoft.Json;
namespace PelmeZo
{
	/// <summary>
	/// One preview image of a magazine, stored in its own table and linked back through MagazineId.
	/// </summary>
	public class PreviewURL
    {
        public PreviewURL()
        {
        }
        /// <summary>
        /// Id, MagazineId and Magazine are ignored by JSON, so they are filled only on the database
        /// side.
        /// </summary>
        [JsonIgnore]
		[PrimaryKey]
		public string Id { get; set; }

        /// <summary>
        /// add magazine id
        /// </summary>
        /// <value>The magazine identifier.</value>
        [JsonIgnore]
        [ForeignKey(typeof(Magazine))]
        public string MagazineId { get; set; }

		/// <summary>
		/// Back reference to the owning magazine, resolved by the SQLite extensions through
		/// MagazineId.
		/// </summary>
		[ManyToOne]
        [JsonIgnore]
		public Magazine Magazine { get; set; }

        /// <summary>
        /// map the property sent by json
        /// </summary>
        /// <value>The UR.</value>
        public string URL { get; set; }
        /// <summary>
        /// Implicit cast to string type
        /// </summary>
        /// <returns>The string.</returns>
        /// <param name="previewURl">Preview UR.</param>
        public static implicit operator string(PreviewURL previewURl)
		{
			// Converting a null PreviewURL to string throws because URL is read from it.
			return previewURl.URL;
		}
        
        /// <summary>
        /// Cast a string to perview 
        /// </summary>
        /// <returns>The URL </returns>
        /// <param name="urlString">URL string value</param>
        public static implicit operator PreviewURL(string urlString)
        {
            // Lets the JSON preview list hold plain strings; each becomes a PreviewURL with only
            // URL set and no Id.
            return new PreviewURL {URL = urlString};
        }
    }
}
