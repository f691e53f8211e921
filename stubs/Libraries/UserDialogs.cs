// Stand-in for the Acr.XamForms.UserDialogs library: the dialog service interface (its Android side lives in the Android stand-in).
using System.Threading.Tasks;

namespace Acr.XamForms.UserDialogs
{
    public interface IUserDialogService
    {
        Task AlertAsync(string message, string title = null, string okText = "OK");
        void ShowLoading(string title = null);
        void HideLoading();
    }
}
