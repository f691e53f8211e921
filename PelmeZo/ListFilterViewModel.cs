/*
 * Holds the magazine list filter: the selected filter type as an int, plus localized titles read
 * from AppResources, and announces each change of the type through OnFilterTypeChanged.
 */
using System;

namespace PelmeZo
{
    public class ListFilterViewModel
    {
        /// <summary>
        /// Weekly is the initial filter type; the values are those of MagazineType.
        /// </summary>
        int _selectedType;

		public ListFilterViewModel()
		{
            // Goes through the setter, so the event is raised, but no handler can be attached yet
            // during construction.
            SelectedType = MagazineType.Weekly;
		}

        public string Title
        {
            get
            {
                return AppResources.MagazinesTitle;
            }
        }

        public string QuaterlyTitle
        {
            get
            {
                return AppResources.FilterQuaterly;
            }
        }

        public string WeeklyTitle
        {
            get
            {
                return AppResources.FilterWeekly;
            }
        }

        public int SelectedType
        {
            get { return _selectedType; }
            // Raises the event on every assignment, even when the value is unchanged, and passes
            // null args; handlers read SelectedType.
            set
            {
                _selectedType = value;

                if (OnFilterTypeChanged != null)
                    OnFilterTypeChanged(this, null);
            }
        }

        public event EventHandler OnFilterTypeChanged;
    }
}
