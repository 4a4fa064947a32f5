/*
 * Builds the About page, binds it to a new AboutViewModel and adds a Back toolbar button. Back
 * pops a modal page, so the page is meant to be pushed modally.
 */
using DRARETRA.LU.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DRARETRA.LU.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AboutPage : ContentPage
    {
        public AboutPage()
        {
            InitializeComponent();
            BindingContext = new AboutViewModel();
            this.ToolbarItems.Add(new ToolbarItem { Text = "Back", Command = new Command(async sender => { await this.Navigation.PopModalAsync(); }) });
        }
    }
}
