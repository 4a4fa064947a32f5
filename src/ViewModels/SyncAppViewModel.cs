/*
 * Runs the startup sync for a stored user. When the device is online, it calls SyncWS with the
 * user's saved credentials, device id, push token and dataAl value. When offline, it skips the
 * sync and opens MainPage after a short delay.
 */
using DRARETRA.LU.Models;
using System.Threading.Tasks;
using DRARETRA.LU.Models.Entities;
using DRARETRA.LU.Views;
using Xamarin.Forms;
using Plugin.Connectivity;
using DRARETRA.LU.Models.WebServices;
using DRARETRA.LU.Helper;
using DeviceTokenPushMessaging;

namespace DRARETRA.LU.ViewModels
{
    public class SyncAppViewModel : BaseViewModel
    {
        DBHelper dBHelper;
        public SyncAppViewModel()
        {

            dBHelper = new DBHelper();
        }
      
        public async Task SyncAsync(User userLoaded)
        {
            if (CrossConnectivity.Current.IsConnected)
            {
                // The credentials are passed as stored, without the encryption used by
                // LoginViewModel.
                await new SyncWS(userLoaded.user, userLoaded.pass, userLoaded.idDispositivo, DependencyService.Get<PushDeviceToken>().GetDeviceToken(), userLoaded.dataAl).ExecuteAsync();
            }
            else
            {
                // The 300 ms wait runs on a pool thread, so the page swap is sent back to the main
                // thread, where Xamarin.Forms requires UI changes.
                await Task.Run(async () =>
                {
                    await Task.Delay(300);
                    Device.BeginInvokeOnMainThread(() =>
                    {
                        Application.Current.MainPage = new MainPage();
                    });
                });
            }
        }
    }
}
