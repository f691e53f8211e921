/*
 * Downloads a file from a URL into the cache folder and exposes its progress and outcome through
 * properties that raise PropertyChanged only when their value changes. Url, FileName and Progress
 * must be set first: the two-argument constructor sets all three, while the parameterless one
 * leaves Progress unset. DownloadFileAsync streams the HTTP body in chunks into a ".part" file,
 * renames it to FileName and then raises OnDownloadCompleted. FileExistsAsync, PathToFileAsync and
 * GetFileSizeOnDiskAsync look up that finished file by the same folder and name.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

using Xamarin.Forms;

using PCLStorage;

namespace PelmeZo
{
    public class MMFileDownloader : IFileDownloader, System.ComponentModel.INotifyPropertyChanged
    {
        /// <summary>
        /// Number of bytes requested per read of the response stream, and the size of the copy
        /// buffer.
        /// </summary>
        const int BUFFER_SIZE = 4096;

        IDownloadProgress progress;
        public IDownloadProgress Progress
        {
            get { return progress; }
            set 
            { 
                // Compares references, so assigning the same progress object again raises no
                // notification.
                if (progress == value) 
                    return;

                progress = value;
                OnPropertyChanged ("Progress");
            }
        }

        string fileName;
        public string FileName
        {
            get { return fileName; }
            set
            { 
                // Ordinal comparison makes change detection case-sensitive, and null compared with
                // null counts as unchanged.
                if (string.Equals (fileName, value, StringComparison.Ordinal))
                    return; 

                fileName = value;
                OnPropertyChanged ("FileName");
            }
        }       

        string url;
        public string Url
        {
            get { return url; }
            set
            {
                if (string.Equals (url, value, StringComparison.Ordinal))
                    return;

                url = value;
                OnPropertyChanged ("Url");
            }
        }

        bool downloadFailed;
        /// <summary>
        /// Set when a download starts and cleared only once the whole body is copied.
        /// </summary>
        public bool DownloadFailed
        {
            get { return downloadFailed; }
            set
            {
                if (downloadFailed == value)
                    return;

                downloadFailed = value;
                OnPropertyChanged ("DownloadFailed");
            }
        }

        public MMFileDownloader ()
        {
        }

        /// <summary>
        /// Assigns through the properties, so each setter runs its change check and notification,
        /// and a new progress object is created for each downloader.
        /// </summary>
        public MMFileDownloader (string url, string fileName = null)
        {
            Url = url;
            FileName = fileName;
            Progress = new MMProgress ();
        }

        public event EventHandler OnDownloadCompleted;

        public async Task<IFile> PathToFileAsync ()
        {
            // Checking first means a missing file gives null, and GetFileAsync is only called for
            // a name known to exist.
            if (await FileExistsAsync ())
            {
                var location = CacheLocation ();
                return await location.GetFileAsync (FileName);
            }

            return null;
        }

        public async Task<bool> FileExistsAsync ()
        {
            var location = CacheLocation ();
            // Only a file counts, so a folder with the same name gives false.
            if (await location.CheckExistsAsync (FileName) == ExistenceCheckResult.FileExists)
                return true;

            return false;
        }

        /// <summary>
        /// Does not check that the file exists first, so call it only after FileExistsAsync or a
        /// completed download; the size comes from the length of a read stream.
        /// </summary>
        public async Task<ulong> GetFileSizeOnDiskAsync()
        {
            var location = CacheLocation ();
            var file = await location.GetFileAsync (FileName);
            using (var stream = await file.OpenAsync (PCLStorage.FileAccess.Read))
            {
                return (ulong)stream.Length;
            }
        }

        /// <summary>
        /// Every lookup, the temporary file and the rename all use this one folder, so changing it
        /// moves the whole cache.
        /// </summary>
        IFolder CacheLocation()
        {
            return MMCache.RootLocation;
        }

        public async Task DownloadFileAsync()
        {
            // The body goes to a temporary file that replaces the cached copy only once it is
            // complete, so a failed download leaves the cached file as it was.
            DownloadFailed = true;
            Progress.Reset();
            Progress.Status = DownloadStatus.InProgress;
            var file = await CreateFileForMagazine();
            var handler = new HttpClientHandler
            {
                AutomaticDecompression = DecompressionMethods.GZip | DecompressionMethods.Deflate
            };

            using (var client = new HttpClient(handler))
            {
                using (var response = await client.GetAsync(Url))
                {
                    // Throws on a non-success status; only the temporary file has been created.
                    response.EnsureSuccessStatusCode();

                    var content = response.Content;
                    // Null when the response carries no Content-Length; TotalBytes is then 0 and
                    // no percentage is set until the download ends.
                    var contentLength = (ulong?)content.Headers.ContentLength;
                    Progress.TotalBytes = contentLength ?? 0;

                    // A default token can never be cancelled, so the copy always runs until the
                    // stream ends or an exception is thrown.
                    var ct = new CancellationToken();
                    using (var stream = await content.ReadAsStreamAsync())
                    {
                        // The temporary file was just created with ReplaceExisting, so writing
                        // starts into an empty file.
                        using (var outputStream = await file.OpenAsync(PCLStorage.FileAccess.ReadAndWrite, ct))
                        {
                            var byteBuffer = new byte[BUFFER_SIZE];
                            do
                            {
                                var bytes = await stream.ReadAsync(byteBuffer, 0, BUFFER_SIZE, ct);

                                if (bytes > 0)
                                {
                                    await outputStream.WriteAsync(byteBuffer, 0, bytes, ct);
                                    Progress.BytesDownloaded += (ulong)bytes;
                                    // Guards against dividing by zero when the length is unknown;
                                    // for example, 2048 of 8192 bytes gives 100.0 * 2048 / 8192 =
                                    // 25.0.
                                    if (Progress.TotalBytes > 0)
                                        Progress.DownloadPercentage = 100.0 * Progress.BytesDownloaded / Progress.TotalBytes;
                                }
                                else break;
                            }
                            while (true);
                        }
                    }
                }
            }

            // Runs after all streams are disposed, so the data is fully written before the
            // temporary file takes the final name.
            await file.RenameAsync(FileName, NameCollisionOption.ReplaceExisting);

            DownloadFailed = false;
            // Set explicitly because with an unknown length the loop never updates the percentage.
            Progress.DownloadPercentage = 100;
            Progress.Status = DownloadStatus.Complete;

            // Raised last, so handlers see DownloadFailed false and the status Complete.
            OnDownloadCompleted?.Invoke(this, EventArgs.Empty);
        }

        async Task<IFile> CreateFileForMagazine()
        {
            var directory = CacheLocation();
            // ReplaceExisting discards any ".part" file left behind by an earlier attempt that
            // stopped partway.
            return await directory.CreateFileAsync(FileName + ".part", CreationCollisionOption.ReplaceExisting);
        }

        #region INotifyPropertyChanged implementation

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        public virtual void OnPropertyChanged (string propertyName)
        {
            // Copying to a local keeps a handler that unsubscribes between the null check and the
            // call from causing a null dereference.
            var changed = PropertyChanged;
            if (changed != null)
                changed.Invoke(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
        }

        #endregion
    }
}
