/*
 * Empty view model for the local PDF reader page that adds nothing to the base view model.
 */
using Xamarin.Forms;
using DRARETRA.LU.ViewModels;
using DRARETRA.LU.Models;
using Plugin.Connectivity;
using DRARETRA.LU.Helper;
using DRARETRA.LU.Models.Entities;

namespace DRARETRA.LU.ViewModels
{
    public class PdfLocalReaderViewModel : BaseViewModel
    {

        public PdfLocalReaderViewModel()
        {
            
        }

    }
}
