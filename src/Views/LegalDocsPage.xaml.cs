/*
 * Lists legal documents. A tap opens PdfLocalReaderPage modally with the document's file name, and
 * the Back toolbar item pops this modal page.
 */
using DRARETRA.LU.Helper;
using DRARETRA.LU.Models;
using DRARETRA.LU.Models.Entities;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DRARETRA.LU.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class LegalDocsPage : ContentPage
    {
        public LegalDocsPage()
        {
            InitializeComponent();
            NavigationPage.SetHasBackButton(this, true);
            this.ToolbarItems.Add(new ToolbarItem { Text = "Back", Command = new Command(async sender => { await this.Navigation.PopModalAsync();  }) });
        }

        async void OpenPdf_Clicked(object sender, EventArgs e)
        {
            var param = (e as TappedEventArgs).Parameter;
            string nomefile = Convert.ToString(param);

            // The file name goes in the first argument with 0 as the number, the reverse of
            // PerformancePage, which passes a document id instead.
            await Navigation.PushModalAsync(new NavigationPage(new PdfLocalReaderPage(nomefile, 0)));

        }




    }
}
