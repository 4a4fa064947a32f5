/*
 * Shows the privacy policy as a popup page from Rg.Plugins.Popup: a white, padded, vertically
 * centred box. The box holds a bold heading, the policy text and a Close button. Close pops the
 * top page of the popup stack, so this page is meant to be pushed through PopupNavigation rather
 * than normal page navigation.
 */
using Rg.Plugins.Popup.Pages;
using Rg.Plugins.Popup.Services;
using Xamarin.Forms;

namespace DRARETRA.LU.Views
{
    public class SettingsPrivacyPolicyPage : PopupPage
    {
        public SettingsPrivacyPolicyPage()
        {
            Content = new StackLayout
            {
                Padding = 20,
                BackgroundColor = Color.White,
                VerticalOptions = LayoutOptions.Center,
                Children =
                {
                    new Label { Text = "Privacy Policy", FontAttributes = FontAttributes.Bold },
                    new Label { Text = "Your user name, password and device are used only to sign you in and to sync the fund's documents. Documents and calculator entries stay on this device and are deleted when you log out." },
                    new Button { Text = "Close", Command = new Command(async () => await PopupNavigation.Instance.PopAsync()) }
                }
            };
        }
    }
}
