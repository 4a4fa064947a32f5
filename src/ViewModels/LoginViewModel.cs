/*
 * Backs the login page. The Username and Password properties are bound two-way with change
 * notification. SubmitCommand encrypts both values and passes them to a SyncWS call together with
 * the device push token. Three further commands open the website's registration, password-reset
 * and username-reminder pages in the device browser.
 */
using DRARETRA.LU.Helper;
using DRARETRA.LU.Helpers;
using DRARETRA.LU.Models.Entities;
using DRARETRA.LU.Models.WebServices;
using DeviceTokenPushMessaging;
using System;
using System.ComponentModel;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Forms;

namespace DRARETRA.LU.ViewModels
{
    public class LoginViewModel : BaseViewModel
    {
        public Action DisplayInvalidLoginPrompt;

        /// <summary>
        /// Plain text as typed; the values are encrypted only when passed to SyncWS.
        /// </summary>
        string username, password;
        bool isbusy;

        public string Username
        {
            set
            {
                username = value;
                PropertyChanged(this, new PropertyChangedEventArgs("Username"));
            }
            get
            {
                return username;
            }
        }

        public string Password
        {
            set
            {
                password = value;
                PropertyChanged(this, new PropertyChangedEventArgs("Password"));
            }
            get
            {
                return password;
            }
        }

        public bool isBusy
        {
            get { return isbusy; }
            set
            {
                isbusy = value;
                PropertyChanged(this, new PropertyChangedEventArgs(nameof(isBusy)));
            }
        }

        public ICommand SubmitCommand { protected set; get; }

        /// <summary>
        /// Starts as an empty delegate, so the direct PropertyChanged(...) calls in the setters
        /// never meet a null event.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged = delegate { };

        public LoginViewModel()
        {
            Title = "Login";
            SigninCommand = new Command(() => Device.OpenUri(new Uri("http://draretra.example/index.php/login?view=registration")));
            ForgotPasswordCommand = new Command(() => Device.OpenUri(new Uri("http://draretra.example/index.php/login?view=reset")));
            ForgotUsernameCommand = new Command(() => Device.OpenUri(new Uri("http://draretra.example/index.php/login?view=remind")));

            SubmitCommand = new Command(OnSubmitAsync);
        }


        public ICommand AuthenticateCommand { get; set; }
        public ICommand SigninCommand { get; set; }
        public ICommand ForgotPasswordCommand { get; set; }
        public ICommand ForgotUsernameCommand { get; set; }

        /// <summary>
        /// Sets IsBusy, waits two seconds, then runs the sync with freshly encrypted credentials.
        /// Each value gets its own new Crypt instance. The remaining arguments are passed as the
        /// literals "0" and "", and the token comes from the platform's PushDeviceToken service.
        /// </summary>
        public async void OnSubmitAsync()
        {
            IsBusy = true;
            await Task.Delay(2000);

            try
            {
                await new SyncWS(
                    new Crypt().Encrypt(username),
                    new Crypt().Encrypt(password),
                    "0",
                    DependencyService.Get<PushDeviceToken>().GetDeviceToken(),
                    "").ExecuteAsync();
            }
            finally
            {
                // Inside finally, so the busy flag is cleared even when the sync throws.
                IsBusy = false;
            }
        }

    }
}
