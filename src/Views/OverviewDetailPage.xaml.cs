/*
 * Shows one item on a modal page. The item's Id becomes the page title through the view model, its
 * Text goes straight into the detail label, and Back closes the page.
 */
using DRARETRA.LU.Models;
using DRARETRA.LU.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DRARETRA.LU.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class OverviewDetailPage : ContentPage
    {
        public OverviewDetailPage(Item item)
        {
            InitializeComponent();
            BindingContext = new OverviewDetailViewModel { Title = item.Id };
            detailLabel.Text = item.Text;
            this.ToolbarItems.Add(new ToolbarItem { Text = "Back", Command = new Command(async sender => { await this.Navigation.PopModalAsync(); }) });
        }
    }
}
