using System.ComponentModel;

namespace PelmeZo
{
    /// <summary>
    /// ViewModel for the about pages
    /// </summary>
    public class AboutViewModel : INotifyPropertyChanged
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public AboutViewModel()
        {

        }

        /// <summary>
        /// Read-only and fetched from AppResources on each get; no change notification is ever
        /// raised for it.
        /// </summary>
        public string AboutText { get { return AppResources.AboutText; } }

        /// <summary>
        /// Event to notify changes in the variables
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Method to generate de event to notify the changes in the variables
        /// </summary>
        /// <param name="propertyName"></param>
        public virtual void OnPropertyChanged(string propertyName)
        {
            // The event is null while nothing subscribes, so raising it unchecked would throw.
            if (this.PropertyChanged != null)
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
