/*
 * Pairs a display title with an async action given a page; one selectable row of a settings list.
 */
using System;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace PelmeZo
{
    public class MMSetting
    {
        public MMSetting (string title, Func<Page, Task> onSettingSelected)
        {
            this.Title = title;
            this.OnSettingSelected = onSettingSelected;
        }
        public string Title { get; set; }
        public Func<Page, Task> OnSettingSelected;
    }
}
