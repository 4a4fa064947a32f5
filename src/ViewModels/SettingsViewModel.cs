/*
 * Backs the settings page with a version label, a logout command and a command that shows the
 * privacy policy popup. Logout clears stored state through DBHelper and then replaces the whole
 * main page with the login page. The privacy command pushes a popup through the Navigation
 * property, which the page must assign before that command runs.
 */
using System;
using System.ComponentModel;
using System.Windows.Input;

using Xamarin.Forms;
using DRARETRA.LU.ViewModels;
using DRARETRA.LU.Models;
using DRARETRA.LU.Helpers;
using DRARETRA.LU.Views;
using Plugin.DeviceInfo;
using Rg.Plugins.Popup.Extensions;

namespace DRARETRA.LU.ViewModels
{
    public class SettingsViewModel : BaseViewModel, INotifyPropertyChanged
    {
        string version;
        public string Version
        {
            get { return version; }
            set
            {
                version = value;
                PropertyChanged.Invoke(this, new PropertyChangedEventArgs("Version"));
            }
        }

        INavigation navigation;
        public INavigation Navigation
        {
            get { return navigation; }
            set
            {
                navigation = value;
                PropertyChanged.Invoke(this, new PropertyChangedEventArgs("Navigation"));
            }
        }
        public event PropertyChangedEventHandler PropertyChanged = delegate { };

        public SettingsViewModel()
        {
            
            Title = "Settings";

            // Builds a label such as "Ver.: 1.2" from the app version reported by the device-info
            // plugin.
            version = "Ver.: " + CrossDeviceInfo.Current.AppVersion;

            LogoutCommand = new Command(() =>
            {
                var dBHelper = new DBHelper();
                dBHelper.Logout();
                // Replacing MainPage drops the current page stack, so the user cannot navigate
                // back after logging out.
                Application.Current.MainPage = new LoginPage();
            });

            PrivacyPolicyCommand = new Command(async () =>
            {
                // Navigation is never set in this class, so it has to be assigned from outside
                // beforehand.
                await Navigation.PushPopupAsync(new SettingsPrivacyPolicyPage(), true);

            });



        }


        public ICommand LogoutCommand { get; set; }
        public ICommand PrivacyPolicyCommand { get; set; }


    }
}
