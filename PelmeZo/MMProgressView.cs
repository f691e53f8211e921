/*
 * A progress bar bound to an IDownloadProgress. Setting Progress moves the PropertyChanged
 * subscription from the old object to the new one, and every change then schedules Update on the
 * main thread. Update shows the view only while the status is InProgress and maps the 0 to 100
 * percentage onto the bar. While paused, Update does nothing; Resume catches up at once.
 */
using System.ComponentModel;
using Xamarin.Forms;

namespace PelmeZo
{
    /// <summary>
    /// Shows a download's progress while it runs; paused, it stops following the progress until
    /// resumed.
    /// </summary>
    public class MMProgressView : ContentView
    {
        public static readonly BindableProperty ProgressProperty = BindableProperty.Create("Progress", typeof(IDownloadProgress), typeof(MMProgressView), null,
            propertyChanged: (view, oldValue, newValue) => ((MMProgressView)view).OnProgressChanged((IDownloadProgress)oldValue, (IDownloadProgress)newValue));

        ProgressBar Bar = new ProgressBar();
        bool isPaused;

        public MMProgressView()
        {
            Content = Bar;
            // Hidden until a bound progress reports InProgress.
            IsVisible = false;
        }

        public IDownloadProgress Progress
        {
            get { return (IDownloadProgress)GetValue(ProgressProperty); }
            set { SetValue(ProgressProperty, value); }
        }

        public void Pause()
        {
            isPaused = true;
        }

        public void Resume()
        {
            isPaused = false;
            Update();
        }

        void OnProgressChanged(IDownloadProgress oldProgress, IDownloadProgress newProgress)
        {
            if (oldProgress != null)
                oldProgress.PropertyChanged -= OnProgressPropertyChanged;
            if (newProgress != null)
                newProgress.PropertyChanged += OnProgressPropertyChanged;
            Update();
        }

        void OnProgressPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Posted so the bar is touched only on the main thread, whichever thread raised the
            // change.
            Device.BeginInvokeOnMainThread(Update);
        }

        void Update()
        {
            if (isPaused || Progress == null)
                return;
            IsVisible = Progress.Status == DownloadStatus.InProgress;
            // The bar takes 0 to 1, so 45 percent becomes 0.45.
            Bar.Progress = Progress.DownloadPercentage / 100;
        }
    }
}
