namespace PelmeZo
{
    using Xamarin.Forms;

    /// <summary>
    /// Page that shows the information about the app
    /// </summary>
    public class AboutPage : ContentPage
    {
        /// <summary>
        /// Constructor of the viwe
        /// </summary>
        public AboutPage()
        {
            this.InitializeComponent();

            // Bindings declared in the page's XAML, loaded by InitializeComponent, resolve their
            // paths against this view model.
            this.BindingContext = new AboutViewModel();
        }

        /// <summary>
        /// Method to initialize the components of the page
        /// </summary>
        private void InitializeComponent()
        {
            global::Xamarin.Forms.Xaml.Extensions.LoadFromXaml(this, typeof(AboutPage));
        }
    }
}
