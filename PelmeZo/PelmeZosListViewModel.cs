/*
 * Loads the whole magazine list from the data source and keeps it in AllMagazines. Magazines
 * exposes only the issues whose MagazineType equals the filter's SelectedType. A filter change
 * reruns the filter over the kept list without loading again, while each load replaces the kept
 * list. IsLoadingMagazines is set true before the request and false once it returns.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using Acr.XamForms.UserDialogs;
using Xamarin.Forms;

namespace PelmeZo
{
    /// <summary>
    /// The issues of the reader's language, narrowed to the type chosen in the list filter.
    /// </summary>
    public class PelmeZosListViewModel : INotifyPropertyChanged
    {
        bool _isLoadingMagazines;
        List<Magazine> _magazines = new List<Magazine>();
        /// <summary>
        /// The unfiltered list; Magazines is always a filtered copy built from it.
        /// </summary>
        List<Magazine> AllMagazines = new List<Magazine>();

        public PelmeZosListViewModel()
        {
            ListFilterViewModel = new ListFilterViewModel();
            ListFilterViewModel.OnFilterTypeChanged += (sender, e) => FilterMagazines();
        }

        public event PropertyChangedEventHandler PropertyChanged;

        public ListFilterViewModel ListFilterViewModel { get; private set; }

        public bool IsLoadingMagazines {
            get { return _isLoadingMagazines; }
            set
            {
                if (_isLoadingMagazines == value)
                    return;
                _isLoadingMagazines = value;
                OnPropertyChanged("IsLoadingMagazines");
            }
        }

        public List<Magazine> Magazines {
            get { return _magazines; }
            set
            {
                // Compared by reference, and each filtering builds a new list, so Magazines raises
                // its event even when the contents are the same.
                if (value == _magazines)
                    return;
                _magazines = value;
                OnPropertyChanged("Magazines");
            }
        }

        public async Task LoadMagazinesAsync()
        {
            IsLoadingMagazines = true;
            var result = await Factory.GetInstanceDataSource().GetMagazinesAsync();
            IsLoadingMagazines = false;

            // A null Response becomes an empty list, so a failed load clears the shown list. The
            // filter runs before the error alert, so the list is updated before the dialog
            // appears.
            AllMagazines = result.Response ?? new List<Magazine>();
            FilterMagazines();

            if (result.HasException)
            {
                await DependencyService.Get<IUserDialogService>().AlertAsync(result.Exception.Message, AppResources.Error, AppResources.Ok);
            }
        }

        void FilterMagazines()
        {
            // With SelectedType matching 3 of 5 kept issues, Magazines becomes a new list of those
            // 3.
            Magazines = AllMagazines.Where(m => m.MagazineType == ListFilterViewModel.SelectedType).ToList();
        }

        public virtual void OnPropertyChanged(string propertyName)
        {
            var handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
