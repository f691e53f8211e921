/*
 * Holds one magazine's metadata, filled from JSON through the lowercase key names given in the
 * JsonProperty attributes and stored in SQLite with Id as primary key and previews as one-to-many
 * child rows. Every property setter compares the new value with the stored one and raises
 * PropertyChanged only on a real change, so bound views refresh only when needed.
 * MagazineIsDownloaded asks the local cache for the PDF's download state, and Save hands the whole
 * instance to the database obtained from Factory for an update.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Threading.Tasks;
using Xamarin.Forms;
using Newtonsoft.Json;
using SQLiteNetExtensions.Attributes;
using SQLite.Net.Attributes;
using SQLite.Net;
using Nito.AsyncEx;

namespace PelmeZo
{
    public class Magazine:INotifyPropertyChanged
    {
        #region  fields
        string _id;
        string magazineTitle;
        string magazineDescription;
        string year;
        string pdfURL; 
        string coverURL;
        /// <summary>
        /// Backing list for Previews; its setter compares by reference, so adding or removing items
        /// in place raises no PropertyChanged.
        /// </summary>
        List<PreviewURL> previewURL;
        string _storeIdentifier;
        string _version; 
        /// <summary>
        /// Backing value for MagazineType; the default is 0 until JSON or code sets it.
        /// </summary>
        int _type;
        string _price;
		#endregion

        #region constructor
		public Magazine()
        {
        }
        #endregion

        /// <summary>
        /// INotifyPropertyChanged.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        #region properties
        /// <summary>
        /// Json.NET builds the object with the parameterless constructor and then assigns each
        /// property through its setter. The setters raise PropertyChanged, but a new instance has
        /// no subscribers yet, so nothing is notified.
        /// </summary>
        public static Magazine CreateMagazineWithJson(string json)
        {
            return JsonConvert.DeserializeObject<Magazine>(json);
        }
        /// <summary>
        /// Id of the magazine
        /// </summary>
        /// <value>The identifier.</value>
        [PrimaryKeyAttribute]
        public string Id {
            get { return _id; }
            set
            {
                // Ordinal comparison is case-sensitive and treats two nulls as equal. Setting
                // "abc" over "abc" does nothing, while setting "ABC" over "abc" notifies.
                if (StringComparer.Ordinal.Equals(_id, value))
                    return;
                _id = value;
                OnPropertyChanged("Id");
            }
        }
        /// <summary>
        /// Title of the magazine
        /// </summary>
        /// <value>The title.</value>
        [JsonProperty(PropertyName = "title")]
        public string Title {
            get { return magazineTitle; }
            set
            {
                if (StringComparer.Ordinal.Equals(magazineTitle, value))
                    return;
                magazineTitle = value;
                OnPropertyChanged("Title");
            }
        }
        /// <summary>
        /// Description of the magazine
        /// </summary>
        /// <value>The description.</value>
		[JsonProperty(PropertyName = "description")]
        public string Description {
            get { return magazineDescription; }
            set 
            {
                if (StringComparer.Ordinal.Equals(magazineDescription, value))
                    return;
                magazineDescription = value;
                OnPropertyChanged("Description");
            }}

        /// <summary>
        ///Year of magazine 
        /// </summary>
        /// <value>The year.</value>
		[JsonProperty(PropertyName = "year")]
		public string Year {
            get {
                    return year;
                }
            set
            {
                if (StringComparer.Ordinal.Equals(year, value))
                    return;
                year = value;
                OnPropertyChanged("Year");
            }
        }
        /// <summary>
        /// /url of the pdf
        /// </summary>
        /// <value>The PD furl.</value>
		[JsonProperty(PropertyName = "pdfurl")]
        public string PDFUrl{ 
            get{return pdfURL; }
            set{
                if (StringComparer.Ordinal.Equals(pdfURL, value))
                    return;
                pdfURL = value;
                OnPropertyChanged("PDFUrl");
            } }

        /// <summary>
        /// include the url of the cover
        /// </summary>
        /// <value>The cove rurl.</value>
		[JsonProperty(PropertyName = "coverurl")]
        public string CoverUrl {
            get { return coverURL; }
            set
            {
                if (StringComparer.Ordinal.Equals(coverURL, value))
                    return;
                coverURL = value;
                OnPropertyChanged("CoverUrl");
            }

        }
        /// <summary>
        /// each magazine has a one o n less one preview
        /// </summary>
        /// <value>The previews.</value>
        [OneToMany]
        [JsonProperty(PropertyName = "preview_url")]
        public List<PreviewURL> Previews {
            get { return previewURL; }
            set
            {
                // Reference comparison: a different list with the same URLs still counts as a
                // change and notifies.
                if (value == previewURL) return;
                previewURL = value;
                OnPropertyChanged("Previews");
            }
        }
        /// <summary>
        /// this is used to identify a magazine in the store
        /// </summary>
        /// <value>The store identifier.</value>
        [JsonProperty(PropertyName = "storeidentifier")]
        public string  StoreIdentifier
        {
            get { return _storeIdentifier; }
            set
            {
                if (StringComparer.Ordinal.Equals(_storeIdentifier, value))
                    return;
                _storeIdentifier= value;
                OnPropertyChanged("StoreIdentifier");
            }
        }
        /// <summary>
        /// Store the version of the magazine
        /// </summary>
        /// <value>The version.</value>
        [JsonProperty(PropertyName = "Version")]
        public string Version { 
            get { return _version;}
            set
			{
				if (StringComparer.Ordinal.Equals(_version, value))
					return;
				_version = value;
				OnPropertyChanged("Version");
			}
        }
        /// <summary>
        /// there are free or payed
        /// </summary>
        /// <value>The type of the magazine.</value>
        [JsonProperty(PropertyName = "type")]
		public int MagazineType {
            get{return _type; }
            set
            {
                // Plain integer comparison, so setting the same number again does not notify.
                if (_type == value)
                    return;
                _type = value;
                OnPropertyChanged("MagazineType");
            }
        }
        /// <summary>
        /// Like Id, Price carries no JsonProperty and binds by its property name.
        /// </summary>
        public string Price {
            get{return _price;}
            set
            {
                if (StringComparer.Ordinal.Equals(_price, value))
                    return;
                _price = value;
                 OnPropertyChanged("Price");
            }
        }
        /// <summary>
        /// Check the text that appears when magazine is downloaded
        /// </summary>
        public string CheckText{ get{ return AppResources.AlreadyDownbloadedmagazineLabel.ToUpper(); } }
        #endregion

        #region methods
        /// <summary>
        /// Creates the cache on each call and fetches the download entry for the PDF URL. Returns
        /// true only when its status is Complete; any other status gives false.
        /// </summary>
        public async Task<bool> MagazineIsDownloaded()
        {
            ICache localCache = await MMCache.CreateAsync();

            // Uses a fixed URL string when PDFUrl is null, so GetFile never receives a null key.
            IFileDownloader file = localCache.GetFile(PDFUrl ?? "http://na", null);
            return file.Progress.Status == DownloadStatus.Complete;
		}

		/// <summary>
		/// Awaits the database update for this instance; any exception from the update reaches the
		/// caller.
		/// </summary>
		public async Task Save()
		{
            IDataBase dataBase  = Factory.GetInstanceDataBase(); 
            try {
                await dataBase.UpdateMagazineAsync(this);
			} catch (Exception e) {
                throw e;
			}
		}


        #endregion
        #region events
        /// <summary>
        /// mark the property as modified on the form
        /// </summary>
        /// <param name="propertyName">Property name.</param>
        public virtual void OnPropertyChanged(string propertyName)
        {
            // Copies the delegate to a local first, so a subscriber removed between the null check
            // and the call cannot cause a null invocation.
            var handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
                
             
        }
        #endregion

    }
}
