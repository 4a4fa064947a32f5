/*
 * Handles taps on the contact page. Each tap carries a parameter from the XAML, which goes to the
 * phone dialer, the mail app or a modal MapsPage, and the Back toolbar item pops this page.
 */
using DRARETRA.LU.Helper;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DRARETRA.LU.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ContactPage : ContentPage
    {
        public ContactPage()
        {
            InitializeComponent();
            NavigationPage.SetHasBackButton(this, true);
            // Pops the modal stack rather than a navigation stack, which matches how JCPage pushes
            // this page with PushModalAsync.
            this.ToolbarItems.Add(new ToolbarItem { Text = "Back", Command = new Command(async sender => { await this.Navigation.PopModalAsync(); }) });
        }

        void OpenPhone_Clicked(object sender, EventArgs e)
        {
            var param = (e as TappedEventArgs).Parameter;
            string phone = Convert.ToString(param);
            // Spaces are stripped so the number forms one URI token; for example "12 34 56"
            // becomes tel:123456.
            Device.OpenUri(new Uri("tel:" + phone.Replace(" ", "")));
        }

        void OpenEmail_Clicked(object sender, EventArgs e)
        {
            var param = (e as TappedEventArgs).Parameter;
            string email = Convert.ToString(param);
            Device.OpenUri(new Uri("mailto:" + email));
        }


        async void OpenMap_Clicked(object sender, EventArgs e)
        {
            var param = (e as TappedEventArgs).Parameter;
            // The parameter is the contact's title. It is logged and then passed to MapsPage.
            string title = Convert.ToString(param);
            LogMessage.Write("Titolo cliccato: " + title, null);
            await Navigation.PushModalAsync(new NavigationPage(new MapsPage(title)));

        }

    }
}
