/*
 * Binds the profit form to the view model its caller passes in: an empty one for a new entry, or
 * one built from a stored calculator.
 */
using DRARETRA.LU.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DRARETRA.LU.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AddProfitPage : ContentPage
    {
        public AddProfitPage(AddProfitViewModel viewModel)
        {
            InitializeComponent();
            BindingContext = viewModel;
        }
    }
}
