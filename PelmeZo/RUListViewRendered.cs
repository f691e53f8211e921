/*
 * A ListView subclass that adds nothing beyond an empty constructor.
 */
using Xamarin.Forms;

namespace PelmeZo
{
    public class RUListViewRendered: ListView
    {

        public RUListViewRendered()
        {
        }

    }
}
