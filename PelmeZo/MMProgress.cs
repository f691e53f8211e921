/*
 * Holds the state of one file download: percentage, bytes so far, total bytes and status. It
 * raises PropertyChanged for each field that changes, and MMProgressView listens to these events.
 */
using System.ComponentModel;

namespace PelmeZo
{
    /// <summary>
    /// Download progress of one file; DownloadPercentage runs from 0 to 100.
    /// </summary>
    public class MMProgress : IDownloadProgress
    {
        double _downloadPercentage;
        ulong _bytesDownloaded;
        ulong _totalBytes;
        DownloadStatus _status;

        public event PropertyChangedEventHandler PropertyChanged;

        public double DownloadPercentage {
            get { return _downloadPercentage; }
            set
            {
                // Exact equality: the same value raises nothing, while any other value, however
                // close, raises an event.
                if (_downloadPercentage == value)
                    return;
                _downloadPercentage = value;
                OnPropertyChanged("DownloadPercentage");
            }
        }

        public ulong BytesDownloaded {
            get { return _bytesDownloaded; }
            set
            {
                if (_bytesDownloaded == value)
                    return;
                _bytesDownloaded = value;
                OnPropertyChanged("BytesDownloaded");
            }
        }

        public ulong TotalBytes {
            get { return _totalBytes; }
            set
            {
                if (_totalBytes == value)
                    return;
                _totalBytes = value;
                OnPropertyChanged("TotalBytes");
            }
        }

        public DownloadStatus Status {
            get { return _status; }
            set
            {
                if (_status == value)
                    return;
                _status = value;
                OnPropertyChanged("Status");
            }
        }

        /// <summary>
        /// From 40 % with 2000 of 5000 bytes in progress, Reset raises DownloadPercentage,
        /// BytesDownloaded, TotalBytes and Status in that order. A bound MMProgressView hides once
        /// Status is no longer InProgress.
        /// </summary>
        public void Reset()
        {
            DownloadPercentage = 0;
            BytesDownloaded = 0;
            TotalBytes = 0;
            Status = DownloadStatus.NotStarted;
        }

        public virtual void OnPropertyChanged(string propertyName)
        {
            // Copying the handler keeps a concurrent unsubscribe from leaving a null delegate
            // between check and call.
            var handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
