/*
 * Builds the key-facts page, binds it to a new KeyFactViewModel and adds a Back button. Back pops
 * a modal page, so the page is meant to be shown modally.
 */
using DRARETRA.LU.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DRARETRA.LU.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class KeyFactPage : ContentPage
    {
        public KeyFactPage()
        {
            InitializeComponent();
            BindingContext = new KeyFactViewModel();
            this.ToolbarItems.Add(new ToolbarItem { Text = "Back", Command = new Command(async sender => { await this.Navigation.PopModalAsync(); }) });
        }
    }
}
