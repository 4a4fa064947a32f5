/*
 * Empty view model for the overview detail page that adds nothing to the base view model.
 */
using Xamarin.Forms;
using DRARETRA.LU.ViewModels;
using DRARETRA.LU.Models;
using Plugin.Connectivity;
using DRARETRA.LU.Helper;
using DRARETRA.LU.Models.Entities;

namespace DRARETRA.LU.ViewModels
{
    public class OverviewDetailViewModel : BaseViewModel
    {


        public OverviewDetailViewModel()
        {
        }
    }
}
