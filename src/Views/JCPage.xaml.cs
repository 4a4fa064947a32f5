/*
 * A menu page whose handlers each push one destination page modally. Each destination is wrapped
 * in a new NavigationPage so it gets a navigation bar for its toolbar items, and pages such as
 * ContactPage and LegalDocsPage close with PopModalAsync, which returns here. The handlers are
 * referenced only by name from the XAML, so renaming one needs the same change in the markup.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DRARETRA.LU.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class JCPage : ContentPage
    {
        public JCPage()
        {
            InitializeComponent();
        }

        async void AddItem_Clicked(object sender, EventArgs e)
        {
            await Navigation.PushModalAsync(new NavigationPage(new SettingsPage()));
        }


        async void Contact_Clicked(object sender, EventArgs e)
        {
            await Navigation.PushModalAsync(new NavigationPage(new ContactPage()));
        }


        async void KeyFact_Clicked(object sender, EventArgs e)
        {
            await Navigation.PushModalAsync(new NavigationPage(new KeyFactPage()));
        }

        async void LegadDocs_Clicked(object sender, EventArgs e)
        {
            await Navigation.PushModalAsync(new NavigationPage(new LegalDocsPage()));
        }


        async void AboutUs_Clicked(object sender, EventArgs e)
        {
            await Navigation.PushModalAsync(new NavigationPage(new AboutPage()));
        }


        async void Profit_Clicked(object sender, EventArgs e)
        {
            await Navigation.PushModalAsync(new NavigationPage(new ProfitCalculatorPage()));
        }

    }
}
