/*
 * Chooses the first page at launch and provides a small repeater layout for XAML. The App
 * constructor reads the stored user through DBHelper and shows SyncAppPage for a known user or
 * LoginPage otherwise. The static started flag is set by the constructor and OnStart and cleared
 * by OnSleep; while it is true, a new constructor call goes straight to SyncAppPage. RepeaterView
 * stacks one templated child per item of ItemsSource.
 */
using DRARETRA.LU.Models;
using DRARETRA.LU.Models.Entities;
using DRARETRA.LU.Views;
using Rg.Plugins.Popup.Pages;
using System;
using System.Collections;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DRARETRA.LU
{
    public partial class App : Application
    {
        /// <summary>
        /// Static, so it outlives any single App instance in the process; it stays true from a
        /// constructor or OnStart until the next OnSleep.
        /// </summary>
        public static bool started = false;

        public App()
        {
            InitializeComponent();

            // The helper is used for this one read and disposed before any page is chosen.
            DBHelper db = new DBHelper();
            User user = db.GetUser();
            db.Dispose();

            // A missing user and a user whose idUtente converts to 0 both give 0, and both lead to
            // LoginPage.
            int idUser = user != null ? Convert.ToInt32(user.idUtente) : 0;

            // This check comes after the user read, so a construction while started is true still
            // queries the database but ignores the result.
            if (started == true)
            {
                Application.Current.MainPage = new SyncAppPage();
                return;
            }


            if (idUser != 0)
            {
                MainPage = new SyncAppPage();
            }
            else
            {
                MainPage = new LoginPage();
            }
            started = true;
        }


        protected override void OnStart()
        {
            if (!started)
            {
                started = true;
            }
        }

        protected override void OnSleep()
        {
            started = false;
        }

        protected override void OnResume()
        {

        }
    }

    public class RepeaterView : StackLayout
    {
        /// <summary>
        /// Both properties share ItemsChanged, so setting either one rebuilds all the children.
        /// </summary>
        public static readonly BindableProperty ItemTemplateProperty =
            BindableProperty.Create("ItemTemplate", typeof(DataTemplate),
                typeof(RepeaterView), null, BindingMode.OneWay, null, ItemsChanged);

        public static readonly BindableProperty ItemsSourceProperty =
            BindableProperty.Create("ItemsSource", typeof(ICollection),
                typeof(RepeaterView), null, BindingMode.OneWay, null, ItemsChanged);

        public RepeaterView()
        {
            Spacing = 0;
        }

        public ICollection ItemsSource
        {
            get { return (ICollection)GetValue(ItemsSourceProperty); }
            set { SetValue(ItemsSourceProperty, value); }
        }

        public DataTemplate ItemTemplate
        {
            get { return (DataTemplate)GetValue(ItemTemplateProperty); }
            set { SetValue(ItemTemplateProperty, value); }
        }

        protected virtual View ViewFor(object item)
        {
            View view = null;

            if (ItemTemplate != null)
            {
                var content = ItemTemplate.CreateContent();
                // The template's root may be a View or a ViewCell; for a ViewCell, its inner View
                // is used.
                view = content as View ?? ((ViewCell)content).View;
                view.BindingContext = item;
            }

            return view;
        }

        static void ItemsChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var repeater = bindable as RepeaterView;
            if (repeater == null)
                return;

            // Children are rebuilt only when ItemsSource or ItemTemplate is replaced. ICollection
            // raises no change events, so editing the same collection does not refresh the list.
            repeater.Children.Clear();

            var items = repeater.ItemsSource;
            if (items == null || repeater.ItemTemplate == null)
                return;

            foreach (var item in items)
                repeater.Children.Add(repeater.ViewFor(item));
        }
    }
}
