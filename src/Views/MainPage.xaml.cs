using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DRARETRA.LU.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MainPage : TabbedPage
    {
        /// <summary>
        /// The tab bar that the tab pages reach, set to the last MainPage built.
        /// </summary>
        public static TabbedPage tabbedPage;

        public MainPage()
        {
            InitializeComponent();
            tabbedPage = this;
        }
    }
}
