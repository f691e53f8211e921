/*
 * Page that holds one Magazine; assigning a different one raises a property change, while
 * reassigning the same one does nothing.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace PelmeZo
{
    public partial class PDFViewPageRendered : ContentPage
    {
        Magazine _magazine;
        public PDFViewPageRendered()
        {
            InitializeComponent();

        }

        public Magazine Magazine
        {
            get { return _magazine; }
            set {
                if (_magazine == value)
                    return;
                _magazine = value;
                OnPropertyChanged("Magazine");
            }
        }

    }
}
