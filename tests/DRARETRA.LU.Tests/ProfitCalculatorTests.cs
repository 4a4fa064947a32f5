/*
 * Tests of the profit calculator, opened offline from a stored user by tapping JC and then Profit
 * Calculator. Rows are added, modified and deleted through the forms, and the tests check the
 * listed text and the stored calculators.
 */
using System;
using System.Linq;
using Android.App;
using DRARETRA.LU.Models;
using DRARETRA.LU.Views;
using Xunit;

namespace DRARETRA.LU.Tests
{
    public class ProfitCalculatorTests : PhoneTest
    {
        static void OpenCalculator()
        {
            StartOffline();
            Tap("JC");
            Tap("Profit Calculator");
        }

        static void Fill(string product, string price, string qtn, string nav)
        {
            // A null text leaves that field as it is, so a modify can change a single field.
            foreach (var (field, text) in new[] { ("Product", product), ("Price", price), ("Qtn", qtn), ("Nav", nav) })
                if (text != null)
                    Type(field, text);
            Tap("Save");
        }

        /// <summary>
        /// Each listed product is one screen line containing " Price: ". Other lines are ignored.
        /// </summary>
        static string[] Rows => Screen.ToString().Split(Environment.NewLine).Where(line => line.Contains(" Price: ")).ToArray();

        [Fact]
        public void AddedProductsAreListedWithTheirProfit()
        {
            OpenCalculator();

            Tap("Add");
            Fill("Bond A", "100", "10", "104.5");
            Tap("Add");
            Fill("Bond B", "50", "3", "n/a");

            Assert.IsType<ProfitCalculatorPage>(Shown);
            Assert.Equal(2, Rows.Length);
            // Profit is (Nav - Price) × Qtn: (104.5 - 100) × 10 = 45. A Nav of n/a leaves Profit
            // empty.
            Assert.EndsWith("Bond A Price: 100 Qtn: 10 Nav: 104.5 Profit: 45", Rows[0]);
            Assert.EndsWith("Bond B Price: 50 Qtn: 3 Nav: n/a Profit: ", Rows[1]);
        }

        [Fact]
        public void ModifyKeepsTheRowAndDeleteRemovesIt()
        {
            OpenCalculator();
            Tap("Add");
            Fill("Bond A", "100", "10", "104.5");

            Tap("Bond A");
            Assert.Equal("Modify Product", Shown.Title);
            Fill(null, "90", null, null);

            // The same row with Price 90: (104.5 - 90) × 10 = 145.
            Assert.EndsWith("Bond A Price: 90 Qtn: 10 Nav: 104.5 Profit: 145", Assert.Single(Rows));
            Tap("Delete");
            Assert.Empty(Rows);
            Assert.Empty(new DBHelper().GetCalculators());
        }

        [Theory]
        [InlineData(null, "10", "1", "Product")]
        [InlineData("Bond", null, "1", "Price")]
        [InlineData("Bond", "10", null, "Qtn")]
        public void MissingFieldIsAskedForAndNothingIsStored(string product, string price, string qtn, string missing)
        {
            OpenCalculator();
            Tap("Add");

            Fill(product, price, qtn, null);

            // Exactly one alert, naming the missing field, and the add form stays open.
            Assert.Equal("Info: Please, complete " + missing + " label", Assert.Single(Launcher.Alerts));
            Assert.IsType<AddProfitPage>(Shown);
            Assert.Empty(new DBHelper().GetCalculators());
        }
    }
}
