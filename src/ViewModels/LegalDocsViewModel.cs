/*
 * Sets only the title of the legal documents page; all other behaviour comes from the base view
 * model.
 */
using Xamarin.Forms;
using DRARETRA.LU.ViewModels;
using DRARETRA.LU.Models;
using DRARETRA.LU.Helpers;
using DRARETRA.LU.Views;
using DRARETRA.LU.Helper;

namespace DRARETRA.LU.ViewModels
{
    public class LegalDocsViewModel : BaseViewModel
    {

        public LegalDocsViewModel()
        {
            Title = "Legal Docs";
        }
    }
}
