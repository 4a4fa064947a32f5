/*
 * This view model backs a modal form that creates or edits one Calculator record, made of the text
 * fields Product, Price, Qtn and Nav. The parameterless constructor wires AddCommand to insertion.
 * The constructor that takes a Calculator preloads its values and wires AddCommand to an update of
 * that record instead. Both handlers check the required fields, write through a new DBHelper and
 * then close the modal page.
 */
using System;
using System.ComponentModel;
using System.Windows.Input;

using Xamarin.Forms;
using DRARETRA.LU.Models;
using DRARETRA.LU.Models.Entities;

namespace DRARETRA.LU.ViewModels
{
    public class AddProfitViewModel : BaseViewModel
    {
        /// <summary>
        /// Holds the record being edited. Only the Calculator constructor sets it, and
        /// OnModifyAsync reuses its id.
        /// </summary>
        Calculator calculator;
        string product, price, qtn, nav;
        public string Product
        {
            get { return product; }
            set
            {
                product = value;
                PropertyChanged.Invoke(this, new PropertyChangedEventArgs(nameof(Product)));
            }
        }

        public string Price
        {
            get { return price; }
            set
            {
                price = value;
                PropertyChanged.Invoke(this, new PropertyChangedEventArgs(nameof(Price)));
            }
        }

        public string Qtn
        {
            get { return qtn; }
            set
            {
                qtn = value;
                PropertyChanged.Invoke(this, new PropertyChangedEventArgs(nameof(Qtn)));
            }
        }

        public string Nav
        {
            get { return nav; }
            set
            {
                nav = value;
                PropertyChanged.Invoke(this, new PropertyChangedEventArgs(nameof(Nav)));
            }
        }

        bool isbusy;
        public bool isBusy
        {
            get { return isbusy; }
            set
            {
                isbusy = value;
                PropertyChanged.Invoke(this, new PropertyChangedEventArgs(nameof(isBusy)));
            }
        }

        public ICommand AddCommand { get; set; }

        /// <summary>
        /// Starts as an empty delegate, so the setters' Invoke calls never hit a null event even
        /// when nothing has subscribed.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged = delegate { };

        public AddProfitViewModel()
        {
            Title = "Add Product";
            AddCommand = new Command(OnAddAsync);
        }

        /// <summary>
        /// Assigns the backing fields directly, so loading the record raises no PropertyChanged
        /// events.
        /// </summary>
        public AddProfitViewModel(Calculator calculator)
        {
            Title = "Modify Product";
            AddCommand = new Command(OnModifyAsync);
            product = calculator.product;
            price = calculator.price;
            qtn = calculator.qtn;
            nav = calculator.nav;
            this.calculator = calculator;
        }


        public async void OnModifyAsync()
        {

            // Product, Qtn and Price must all be non-empty, but Nav is optional. When one is
            // missing, the chain below alerts only the first empty field, checked in the order
            // Product, Price, Qtn. For example, Product "A", Price "" and Qtn "" shows only the
            // Price alert, and nothing is saved.
            if (!string.IsNullOrEmpty(product) && !string.IsNullOrEmpty(qtn) && !string.IsNullOrEmpty(price))
            {
                IsBusy = true;
                try
                {
                    DBHelper dBHelper = new DBHelper();
                    // Builds a fresh object from the edited values and carries over the id of the
                    // record given to the constructor.
                    Calculator calculator = new Calculator { nav = nav , price = price, product = product, qtn = qtn , id = this.calculator.id} ;
                    dBHelper.ModifyCalculator(calculator);
                }
                finally
                {
                    // Runs even if the database call throws, so the busy flag is cleared and the
                    // page closes either way. A failed validation never reaches this block, so the
                    // page stays open.
                    IsBusy = false;
                    await Application.Current.MainPage.Navigation.PopModalAsync();

                }

            }
            else if (string.IsNullOrEmpty(product))
                await Application.Current.MainPage.DisplayAlert("Info", "Please, complete Product label", "OK");
            else if (string.IsNullOrEmpty(price))
                await Application.Current.MainPage.DisplayAlert("Info", "Please, complete Price label", "OK");
            else if (string.IsNullOrEmpty(qtn))
                await Application.Current.MainPage.DisplayAlert("Info", "Please, complete Qtn label", "OK");

        }

        public async void OnAddAsync()
        {

            // Uses the same required fields and alert order as OnModifyAsync.
            if (!string.IsNullOrEmpty(product) && !string.IsNullOrEmpty(qtn) && !string.IsNullOrEmpty(price))
            {
                IsBusy = true;
                try
                {
                    DBHelper dBHelper = new DBHelper();
                    // No id is set here, unlike in OnModifyAsync, so CreateCalculator receives
                    // only the four field values.
                    Calculator calculator = new Calculator { nav=nav , price = price, product = product, qtn = qtn };
                    dBHelper.CreateCalculator(calculator);
                }
                finally
                {
                    IsBusy = false;
                    await Application.Current.MainPage.Navigation.PopModalAsync();

                }

            }
            else if (string.IsNullOrEmpty(product))
                await Application.Current.MainPage.DisplayAlert("Info", "Please, complete Product label", "OK");
            else if (string.IsNullOrEmpty(price))
                await Application.Current.MainPage.DisplayAlert("Info", "Please, complete Price label", "OK");
            else if (string.IsNullOrEmpty(qtn))
                await Application.Current.MainPage.DisplayAlert("Info", "Please, complete Qtn label", "OK");


        }
    }
}
