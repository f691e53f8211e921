namespace PelmeZo
{
    using PCLStorage;
    using Polenter.Serialization;
    using System;
    using System.Collections.Generic;
    using System.Threading.Tasks;
    using Xamarin.Forms;
    using Nito.AsyncEx;

    /// <summary>
    /// Class manages download and caching of files
    /// </summary>
    public class MMCache : ICache
    {
        // singleton instance
        private static MMCache instance;

        /// <summary>
        /// This object will be used to avoid two threads trying 
        /// to simultaneously create instances of MMCache
        /// </summary>
        private static readonly AsyncLock createInstanceLock = new AsyncLock();

        /// <summary>
        /// Ongoing downloads
        /// </summary>
        private static Dictionary<string, IFileDownloader> DownloadTasks;
        
        /// <summary>
        /// Downloads that are complete
        /// </summary>
        private static Dictionary<string, IFileDownloader> CompletedTasks;

        /// <summary>
        /// Url and file name of every completed download, kept in the cache index file
        /// </summary>
        private static Dictionary<string, string> CacheIndex;
        
        /// <summary>
        /// This object will be used to avoid two threads trying 
        /// to simultaneously write to the Cache Index
        /// </summary>
        private static readonly AsyncLock syncCacheIndex = new AsyncLock();        

        /// <summary>
        /// Constructor
        /// </summary>
        private MMCache()
        {

        }

        /// <summary>
        /// Async constructor
        /// </summary>
        /// <returns>Returns an instance of MMCache</returns>
        public static async Task<MMCache> CreateAsync()
        {
            // AsyncLock, unlike a lock statement, allows awaiting inside. Concurrent CreateAsync
            // calls therefore run one at a time, so the instance and both dictionaries are created
            // once and the folder lookup below is not raced.
            using (IDisposable threadLock = await createInstanceLock.LockAsync())
            {
                // create the singleton and its download lists only once
                if (instance == null)
                {
                    // The dictionaries are static and created only here. GetFile and
                    // PathToFileAsync dereference them, so CreateAsync must have completed before
                    // either is called.
                    instance = new MMCache();
                    DownloadTasks = new Dictionary<string, IFileDownloader>();
                    CompletedTasks = new Dictionary<string, IFileDownloader>();
                }

                // if the file system is not setup yet, get it setup
                if (MMCache.RootLocation == null)
                {
                    // RootLocation starts as LocalStorage, so this runs only after it has been set
                    // to null. DependencyService.Get returns null when no platform implementation
                    // is registered, which would fail here.
                    var path = DependencyService.Get<IPathManager>().GetLibraryPath();
                    MMCache.RootLocation = await FileSystem.Current.GetFolderFromPathAsync(path);
                }

                // read what earlier runs cached
                if (CacheIndex == null)
                {
                    CacheIndex = new Dictionary<string, string>();
                    if (await instance.FileExists(CACHE_INDEX_FILENAME))
                    {
                        IFile indexFile = await MMCache.RootLocation.GetFileAsync(CACHE_INDEX_FILENAME);
                        using (var stream = await indexFile.OpenAsync(FileAccess.Read))
                        {
                            CacheIndex = (Dictionary<string, string>)new SharpSerializer().Deserialize(stream);
                        }
                    }
                }
            }

            // Every caller receives the same instance. It is read after the lock is released,
            // which holds because it is never reset once set.
            return instance;
        }

        /// <summary>
        /// File name of MM Cache Index File.
        /// Keeps track of what we've cached.
        /// </summary>
        private static string CACHE_INDEX_FILENAME = "MMCacheIndex.bin";

        /// <summary>
        /// Root filesystem object. Root folder representing where stuff will be cached
        /// </summary>
        public static IFolder RootLocation = FileSystem.Current.LocalStorage;

        /// <summary>
        /// Downloads and saves a file to local file system and
        /// filename will be same as the filename at the source url
        /// </summary>
        /// <param name="url">Source file to download</param>
        /// <param name="fileName">If provided, file will be saved to local filename provided here, else
        /// filename will be a new GUID</param>
        /// <returns>IFileDownloader object, so the caller can use it to check progress, total file size, etc...</returns>
        public IFileDownloader GetFile(string url, string fileName = null)        
        {            
            // a completed download answers from the cache index
            if (CacheIndex.ContainsKey(url))
            {
                if (!CompletedTasks.ContainsKey(url))
                {
                    var completedDownloader = new MMFileDownloader(url, CacheIndex[url]);
                    completedDownloader.Progress.Status = DownloadStatus.Complete;
                    CompletedTasks.Add(url, completedDownloader);
                }
                return CompletedTasks[url];
            }

            // verify we don't already have an active task that is working on this file
            // if there is no active download, then create one
            if (!DownloadTasks.ContainsKey(url))
            {
                // if file name does not exist, then just create a dynamic GUID
                if (fileName == null) fileName = Guid.NewGuid().ToString();
                
                // create the file downloader object and pass this to our dictionary
                var fileDownloader = new MMFileDownloader (url, fileName);

                // subscribe to notifications of the file download completing
                fileDownloader.OnDownloadCompleted += async (sender, e) =>
                    {
                        // if we don't know about this task, then get out of here
                        if (DownloadTasks.ContainsKey(url))
                        {
                            // verify file downloaded okay, if not, leave it unindexed
                            if (fileDownloader.DownloadFailed)
                            {
                                // A failed download stays in DownloadTasks, as one whose request
                                // threw, so a retry reuses it. Nothing is thrown: this handler is
                                // async void.
                                return;
                            }

                            // convert the single file to XML
                            SharpSerializer serializer = new SharpSerializer();

                            // lock the file so the UI can't access it while we're manipulating it
                            using (IDisposable threadLock = await syncCacheIndex.LockAsync())
                            {
                                CacheIndex[url] = fileDownloader.FileName;
                                await SaveCacheIndexAsync(serializer);
                            }// AsyncLock is released on the shared resource

                            // remove this one from the download tasks and add it to the completed tasks
                            DownloadTasks.Remove(url);

                            // add to the completed list
                            CompletedTasks.Add(url, fileDownloader);

                            MessagingCenter.Send<MMCache, string>(this, MMConstants.MessagingFileDownloaded, url);
                        }
                    };

                // add the download task to our dictionary of ongoing downloads
                DownloadTasks.Add(url, fileDownloader);
            }

            // return the file downloader in case the caller needs it...
            return DownloadTasks[url];
        }

        /// <summary>
        /// Gets the local file path of a cached file given a URL
        /// </summary>
        /// <param name="url">URL of the file that is requested</param>
        /// <returns>File object of a locally cached file.
        /// If we don't have that file, then return null.</returns>
        public async Task<IFile> PathToFileAsync(string url)
        {
            // Ongoing and completed downloads are consulted; any other url returns null.
            if (DownloadTasks.ContainsKey(url) || CacheIndex.ContainsKey(url))
            {
                IFileDownloader tmp = GetFile(url);
                return await tmp.PathToFileAsync();
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// This function removes all files not found within the app cache from the cache index and file system
        /// </summary>
        /// <returns>Nothing</returns>
        public async Task PurgeCacheAsync()
        {
            // This object will be used to avoid two threads trying 
            // to simultaneously access the Cache Index
            using (IDisposable threadLock = await syncCacheIndex.LockAsync())
            {
                // convert the single file to XML
                SharpSerializer serializer = new SharpSerializer();

                // stores names of all the files to delete from the cache
                List<string> FilenamesToDelete = new List<string>(CacheIndex.Values);
                CacheIndex.Clear();
                CompletedTasks.Clear();
                await SaveCacheIndexAsync(serializer);

                // delete the files
                foreach (string filename in FilenamesToDelete)
                {
                    // Checking first keeps GetFileAsync from being called for a name that is not
                    // in RootLocation.
                    if (await FileExists(filename))
                    {
                        // delete an item from the local filesystem
                        IFile file = await MMCache.RootLocation.GetFileAsync(filename);
                        // Each deletion is awaited while the cache lock is held, so the completion
                        // handler waits until the whole purge has finished.
                        await file.DeleteAsync();
                    }
                }
                
            } // AsyncLock is released on the shared resource

            MessagingCenter.Send<MMCache>(this, MMConstants.MessagingCachePurged);
            return;
        }

        /// <summary>
        /// Writes the cache index file; the caller holds syncCacheIndex
        /// </summary>
        private static async Task SaveCacheIndexAsync(SharpSerializer serializer)
        {
            IFile indexFile = await MMCache.RootLocation.CreateFileAsync(CACHE_INDEX_FILENAME, CreationCollisionOption.ReplaceExisting);
            using (var stream = await indexFile.OpenAsync(FileAccess.ReadAndWrite))
            {
                serializer.Serialize(CacheIndex, stream);
            }
        }

        /// <summary>
        /// Checks if a file exists
        /// </summary>
        /// <param name="filename">Name of the file within the root location</param>
        /// <returns>True if the file exists</returns>
        private async Task<bool> FileExists(string filename)
        {
            // CheckExistsAsync distinguishes files from folders, so a folder with this name yields
            // false.
            var result = await MMCache.RootLocation.CheckExistsAsync(filename);

            if (result == ExistenceCheckResult.FileExists)
            {
                return true;
            }
            return false;
        }
    }
}
