/*
 * Backs the overview page with a title, an offline flag and a command that opens a web page in the
 * device browser.
 */
using System;
using System.Windows.Input;

using Xamarin.Forms;
using DRARETRA.LU.ViewModels;
using DRARETRA.LU.Models;
using Plugin.Connectivity;

namespace DRARETRA.LU.ViewModels
{
    public class OverviewViewModel : BaseViewModel
    {
        bool isOffline;
        public bool IsOffline
        {
            get { return isOffline; }
            set
            {
                isOffline = value;
            }
        }


        public OverviewViewModel()
        {
            Title = "Overview";
            // Read only once, at construction, so the flag keeps its initial value if connectivity
            // changes later.
            isOffline = !CrossConnectivity.Current.IsConnected;

            OpenWebCommand = new Command(() => Device.OpenUri(new Uri("https://xamarin.com/platform")));
        }

        public ICommand OpenWebCommand { get; }
    }
}
