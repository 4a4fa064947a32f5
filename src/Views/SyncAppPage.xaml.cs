/*
 * Starts a sync with the locally stored user each time the page appears. OnAppearing is async
 * void, so it returns to Xamarin.Forms before the sync finishes.
 */
using DRARETRA.LU.Models;
using DRARETRA.LU.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DRARETRA.LU.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SyncAppPage : ContentPage
    {
        public SyncAppPage()
        {
            InitializeComponent();
        }

        protected override async void OnAppearing()
        {
            base.OnAppearing();
            await new SyncAppViewModel().SyncAsync(new DBHelper().GetUser());
        }
    }
}
