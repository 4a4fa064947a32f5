/*
 * Sets only the title of the about page; everything else comes from the base view model.
 */
using Xamarin.Forms;

namespace DRARETRA.LU.ViewModels
{
    public class AboutViewModel : BaseViewModel
    {
        public AboutViewModel()
        {
            Title = "About us";
        }
    }
}
