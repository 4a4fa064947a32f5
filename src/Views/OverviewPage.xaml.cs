/*
 * Shows the fund overview, with a settings button, PDF taps and section frames that open a detail
 * page. Tapping a section frame reads the title from the frame's first Label and finds that title
 * in a fixed list of titles. It pairs the title with the body text at the same index and pushes
 * OverviewDetailPage modally with both. OnAppearing makes the static tabbed bar on MainPage
 * visible again whenever this page comes into view.
 */
using DRARETRA.LU.Helper;
using DRARETRA.LU.Models;
using DRARETRA.LU.Models.Entities;
using Rg.Plugins.Popup.Services;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DRARETRA.LU.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class OverviewPage : ContentPage
    {
        public OverviewPage()
        {
            InitializeComponent();
        }

        async void AddItem_Clicked(object sender, EventArgs e)
        {
            await Navigation.PushModalAsync(new NavigationPage(new SettingsPage()));
        }


        async void OpenPdf_Clicked(object sender, EventArgs e)
        {
            var param = (e as TappedEventArgs).Parameter;
            string nomefile = Convert.ToString(param);

            // As in LegalDocsPage, the tap parameter is taken as a file name, with 0 as the
            // numeric argument.
            await Navigation.PushModalAsync(new NavigationPage(new PdfLocalReaderPage(nomefile, 0)));

        }

        protected override void OnAppearing()
        {
            base.OnAppearing();

            // tabbedPage is a static member of MainPage, so it is reached without a reference to
            // the containing page; IsVisible is set only when it is currently false.
            if (MainPage.tabbedPage.IsVisible == false)
            {
                MainPage.tabbedPage.IsVisible = true;
            }

        }


        async void OverviewDetail_Clicked(object sender, EventArgs e)
        {
            // The handler must be attached to a Frame whose first child is the title Label; any
            // other sender fails the cast.
            Frame view = (Frame)sender;

            string textLabel = ((Label)view.Children[0]).Text;

            // titoli and testi are parallel arrays: the title at index i goes with the text at
            // index i. Adding, removing or reordering an entry in one needs the same change in the
            // other.
            string[] titoli =
                    {
                "Investment Company and Fund details",
            "Management of the Fund",
            "Sourcing Agent and Servicer",
            "Conclusions",
            "Operational Structure",
            "Master Distributor"
                    };
            // Paragraphs inside one text are separated by \r\n, which reaches the detail page
            // unchanged inside Item.Text.
            string[] testi = {
                    "The JC Special Opportunity is a sub-fund of Marlowe Umbrella Fund. " +
"Marlowe Umbrella Fund is an investment company under the form of a société " +
"anonyme, qualifying as an alternative investment fund according to the " +
"law of 12 July 2013 regarding alternative investment fund manager.",

"The Fund is managed by Ardent Management (‘Ardent’), an AIFM regulated in " +
"Luxembourg. Ardent has appointed JC Capital SA (‘JC Capital’), a " +
"company owned by the Fund established under the laws of the Grand " +
"Duchy of Luxembourg, for the day-to-day management of the Fund. JC Capital has " +
"contracted Voltri Factoring Srl - an Italian company founded in 1983 and specialised " +
"in factoring and financing of healthcare receivables in Italy - as the first sourcing " +
"agent and servicer to the Fund.", "Voltri is an independent Italian group specialized in following activities" +
                " with a specific focus on Healthcare Receivables or Receivables due from the Italian Public Administration: " +
                "Advisory, Arranging, Structuring, Origination, Due Diligence, Evaluation Assets, Purchase / Management / Debt Collection. " +
                "Founded by managers with many decades of experience in the sector and with a hands-on approach to investments in " +
                "loans, Voltri operates with a result-oriented approach whereby the Principals are constantly involved in the asset " +
                "management process. The network of professionals active in the space combined with internal processes and IT support" +
                " are designed to monitor and optimize in every situation the objective performance.",

"Volatile markets: investors have difficulty finding a way to produce consistent " +
"returns via traditional investments such as equity or fixed income.\r\n" +

"A new asset class: since the 2008 credit crisis, private debt has gained a " +
"strong foothold in the credit market and is becoming an asset class per se.\r\n" +

"A strong demand: while bank lending continues to shrink - as banks are forced to fix their " +
"balance sheets - SME’s companies need fresh capital to refinance their existing loans and " +
"raise new ones to fund their business growth.\r\n" +

"Institutional investors have become attracted by private debt’s two merits: returns which " +
"can outperform some equity and fixed income indices and low correlation with other " +
"asset classes. Non - correlated investments, such as the JC Special Opportunity Fund, offer a " +
"solution to current market conditions by providing stable, solid and high single digit / low double - " +
"digit returns with both low volatility and low correlation to traditional asset classes.",

"",

"Brightwater Distribution AG\r\n" +
"Examplestrasse 1, 8000 Exampletown\r\n" +
"Tel. +41 00 000 00 00 / contact@distributor.example"
                    };

            string idDetail = view.ClassId;

            // Array.IndexOf compares strings exactly, so the label text must match a title
            // character for character, including case; for example "Conclusions" gives 3 and
            // selects the fourth text.
            int pos = Array.IndexOf(titoli, textLabel);

            // The title doubles as the Item's Id, so the detail page gets heading and body in one
            // object.
            Item item = new Item { Id = textLabel, Text = testi[pos] };

            await Navigation.PushModalAsync(new NavigationPage(new OverviewDetailPage(item)));
        }

    }
}
