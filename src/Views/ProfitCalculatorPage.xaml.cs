/*
 * Lists stored calculator entries with a computed profit and lets the user add, edit or delete
 * them. The list is rebuilt from the database every time the page appears and right after each
 * delete. Both Add and edit push AddProfitPage modally. Add passes an empty view model; edit
 * passes one built from the tapped entry.
 */
using DRARETRA.LU.Models;
using DRARETRA.LU.Models.Entities;
using DRARETRA.LU.ViewModels;
using System;
using System.Collections.Generic;
using System.Globalization;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DRARETRA.LU.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ProfitCalculatorPage : ContentPage
    {
        public ProfitCalculatorPage()
        {
            InitializeComponent();
            this.ToolbarItems.Add(new ToolbarItem { Text = "Back", Command = new Command(async sender => { await this.Navigation.PopModalAsync(); }) });
            this.ToolbarItems.Add(new ToolbarItem { Text = "Add", Command = new Command(async sender => { await this.Navigation.PushModalAsync(new AddProfitPage(new AddProfitViewModel())); }) });
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            LoadCalculators();
        }

        /// <summary>
        /// Lists the stored products, each with its profit, (nav - price) * qtn. The profit stays
        /// empty where one of the three is not a number.
        /// </summary>
        void LoadCalculators()
        {
            List<Calculator> calculators = new DBHelper().GetCalculators();
            foreach (Calculator calculator in calculators)
            {
                // The && chain stops at the first value that fails to parse, and profit is then
                // left empty. For example, nav "10.5", price "10" and qtn "3" give (10.5 - 10) * 3
                // = 1.5, shown as "1.5". With "0.##", a whole result such as 8 shows as "8" with
                // no decimals.
                calculator.profit = TryParse(calculator.nav, out double nav) && TryParse(calculator.price, out double price) && TryParse(calculator.qtn, out double qtn)
                    ? ((nav - price) * qtn).ToString("0.##", CultureInfo.InvariantCulture)
                    : "";
            }
            calculatorsView.ItemsSource = calculators;
        }

        static bool TryParse(string text, out double value)
        {
            // The invariant culture with NumberStyles.Float accepts only a decimal point and no
            // group separators. So "1,5" fails whatever the device language is, and the profit
            // stays empty.
            return double.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out value);
        }

        async void ModifyProfit_Clicked(object sender, EventArgs e)
        {
            // The entry is read from the TappedEventArgs parameter. This handler and the delete
            // handler therefore expect a tap gesture whose parameter is a Calculator.
            var calculator = (Calculator)(e as TappedEventArgs).Parameter;
            await Navigation.PushModalAsync(new AddProfitPage(new AddProfitViewModel(calculator)));
        }

        void DeleteProfit_Clicked(object sender, EventArgs e)
        {
            // Reloads at once, because deleting does not make the page appear again.
            new DBHelper().DeleteCalculator((Calculator)(e as TappedEventArgs).Parameter);
            LoadCalculators();
        }
    }
}
