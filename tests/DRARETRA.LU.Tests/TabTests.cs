/*
 * These UI tests drive the app through the PhoneTest base: each one starts it with StartOffline,
 * LogIn or Launch, taps controls by their visible text and then checks Shown, Screen, ShownPdf or
 * what Launcher recorded. OverviewTests cover the first tab's sections and the bundled
 * presentation. PerformanceTests cover the synced document list, the reader and sharing. JCTests
 * cover the JC menu pages, the repeater list, settings and logout.
 */
using System;
using System.IO;
using System.Linq;
using Android.App;
using Android.Content;
using DRARETRA.LU.Models;
using DRARETRA.LU.Models.Entities;
using DRARETRA.LU.ViewModels;
using DRARETRA.LU.Views;
using Rg.Plugins.Popup.Services;
using Xamarin.Forms;
using Xunit;

namespace DRARETRA.LU.Tests
{
    public class OverviewTests : PhoneTest
    {
        [Fact]
        public void SectionOpensTheTextAtItsIndex()
        {
            StartOffline();

            Tap("Conclusions");

            Assert.Equal("Conclusions", Assert.IsType<OverviewDetailPage>(Shown).Title);
            Assert.Contains("Volatile markets: investors", Screen.ToString());
            // Back must return to OverviewPage, so the detail page has to sit above it in the same
            // navigation.
            Tap("Back");
            Assert.IsType<OverviewPage>(Shown);
        }

        [Fact]
        public void PresentationOpensTheBundledPdf()
        {
            StartOffline();

            Tap("Fund presentation (PDF)");

            Assert.Equal("JC_Special_Opportunity.pdf", Shown.Title);
            Assert.Contains("(JC Special Opportunity - fund presentation)", ShownPdf());
        }
    }

    public class PerformanceTests : PhoneTest
    {
        /// <summary>
        /// The file is read once per class from the test output folder. Both the reader and the
        /// shared copy are compared against this text, so all three must match exactly.
        /// </summary>
        static readonly string Served = File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "Documents", "Quarterly_Report_Q3_2026.pdf"));

        /// <summary>
        /// This path logs in instead of starting offline, because these tests expect synced
        /// documents. It waits for OverviewPage so that the Performance tap does not land on the
        /// login screen.
        /// </summary>
        static void OpenPerformance()
        {
            LogIn();
            WaitFor<OverviewPage>();
            Tap("Performance");
        }

        [Fact]
        public void SyncedDocumentsAreListedAndOpenInTheReader()
        {
            OpenPerformance();
            var screen = Screen.ToString();
            Assert.Contains("Last update: 31/10/2026", screen);
            Assert.Contains("Quarterly Report Q3 2026", screen);
            Assert.Contains("NAV Statement October 2026", screen);

            // Several documents are listed, but the assertions below require that this tap opens
            // the quarterly report.
            Tap("Open");

            Assert.Equal("Quarterly Report Q3 2026", Shown.Title);
            Assert.Equal(Served, ShownPdf());
        }

        [Fact]
        public void ShareHandsOverTheCopyInThePersonalFolder()
        {
            OpenPerformance();

            Tap("Share");

            // Sharing finishes asynchronously, so the test polls until exactly one intent has been
            // started.
            WaitFor(() => Launcher.StartedIntents.Count == 1);
            // The copy is named after the document title plus ".pdf", for example "Quarterly
            // Report Q3 2026.pdf", in the Personal folder.
            var copy = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "Quarterly Report Q3 2026.pdf");
            Assert.Equal(Served, File.ReadAllText(copy));
            // The started intent carries the real send intent inside its ExtraIntent extra, so it
            // is unpacked before checking action, type, stream and subject.
            var share = (Intent)Launcher.StartedIntents[0].Extras.Get(Intent.ExtraIntent);
            Assert.Equal(Intent.ActionSend, share.Action);
            Assert.Equal("application/pdf", share.Type);
            Assert.Equal("file://" + copy, share.Extras.Get(Intent.ExtraStream).ToString());
            Assert.Equal("Quarterly Report Q3 2026", share.Extras.Get(Intent.ExtraSubject));
        }
    }

    public class JCTests : PhoneTest
    {
        [Fact]
        public void EachEntryOpensItsPageAndBackClosesIt()
        {
            StartOffline();
            Tap("JC");

            // Each pair names a menu entry and the page type it must open. Back is tapped every
            // round, so the next entry is always tapped from JCPage.
            foreach (var (entry, page) in new[] { ("Contacts", typeof(ContactPage)), ("Key Facts", typeof(KeyFactPage)),
                ("Legal Docs", typeof(LegalDocsPage)), ("About us", typeof(AboutPage)), ("Profit Calculator", typeof(ProfitCalculatorPage)),
                ("Settings", typeof(SettingsPage)) })
            {
                Tap(entry);
                Assert.IsType(page, Shown);
                Tap("Back");
                Assert.IsType<JCPage>(Shown);
            }
        }

        [Fact]
        public void ContactCallsMailsAndShowsItsMap()
        {
            StartOffline();
            Tap("JC");
            Tap("Contacts");

            Tap("+00 000 000 002");
            Tap("info@meridian.example");
            Tap("Meridian Fund");

            // Only two URIs are expected because the map tap opens MapsPage in the app. The dial
            // URI drops the spaces, so "+00 000 000 002" becomes "tel:+00000000002".
            Assert.Equal(new[] { "tel:+00000000002", "mailto:info@meridian.example" }, Launcher.OpenedUris.Select(u => u.ToString()));
            Assert.Equal("Meridian Fund", Assert.IsType<MapsPage>(Shown).Title);
            // The pin text shows up only after the map page is displayed, so the test polls for it
            // instead of asserting at once.
            WaitFor(() => Screen.ToString().Contains("Pin: Meridian Fund, 2 Sample Avenue, 2000 Sampletown (49.6097, 6.1295)"));
        }

        [Fact]
        public void KeyFactsListEveryFact()
        {
            StartOffline();
            Tap("JC");

            Tap("Key Facts");

            var screen = Screen.ToString();
            // Every fact from a fresh KeyFactViewModel must appear on screen as its title, a
            // newline, then its description.
            Assert.All(new KeyFactViewModel().KeyFacts, fact => Assert.Contains(fact.Title + Environment.NewLine + fact.Description, screen));
        }

        [Fact]
        public void ListIsBuiltWhenItsTemplateComesAfterItsItems()
        {
            Launch();
            var list = Launcher.Run(() => new RepeaterView { ItemsSource = new KeyFactViewModel().KeyFacts });

            // The template is set only after ItemsSource. The count check below passes only if
            // this late assignment builds one child per item.
            Launcher.Run(() => list.ItemTemplate = new DataTemplate(() => new Label()));

            Assert.Equal(new KeyFactViewModel().KeyFacts.Count, list.Children.Count);
        }

        [Fact]
        public void LegalDocOpensItsBundledPdf()
        {
            StartOffline();
            Tap("JC");
            Tap("Legal Docs");

            Tap("Offering Memorandum");

            Assert.Contains("(JC Special Opportunity - offering memorandum)", ShownPdf());
        }

        [Fact]
        public void SettingsShowTheVersionAndThePrivacyPolicy()
        {
            StartOffline();

            Tap("Settings");
            Assert.Contains("Ver.: 1.0.0", Screen.ToString());
            Tap("Privacy Policy");
            Assert.IsType<SettingsPrivacyPolicyPage>(Shown);
            Tap("Close");

            // Close must leave the popup stack empty and return to SettingsPage underneath.
            Assert.Empty(PopupNavigation.Instance.PopupStack);
            Assert.IsType<SettingsPage>(Shown);
        }

        [Fact]
        public void LogoutEmptiesTheTablesAndShowsTheLoginPage()
        {
            // A document and a calculator row are stored before start-up, so the empty tables
            // after logout prove that logout cleared them.
            var db = new DBHelper();
            db.CreateDocuments(new() { new Document { idDocumento = "5", titolo = "Kept", stringaPDF = "" } });
            db.CreateCalculator(new Calculator { product = "Bond", price = "1", qtn = "1" });
            StartOffline();

            Tap("Settings");
            Tap("Logout");

            Assert.IsType<LoginPage>(Shown);
            Assert.Null(db.GetUser());
            Assert.Empty(db.GetDocuments());
            Assert.Empty(db.GetCalculators());
        }
    }
}
