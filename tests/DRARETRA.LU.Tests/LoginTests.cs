/*
 * End-to-end tests of login and sync. Each test starts the app on a fresh phone from PhoneTest,
 * drives the screens by their texts, and checks the page shown, the alerts raised and what
 * DBHelper stored. Tests that point WSHelper.BASE_URL at port 9 on loopback instead of the test
 * service put it back in finally, because the URL is static and later tests depend on it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Android.App;
using DRARETRA.LU.Models;
using DRARETRA.LU.Models.Entities;
using DRARETRA.LU.Models.WebServices.Helper;
using DRARETRA.LU.Views;
using Xunit;

namespace DRARETRA.LU.Tests
{
    public class LoginTests : PhoneTest
    {
        [Fact]
        public void FirstStartShowsTheLoginPage()
        {
            Launch();

            Assert.IsType<LoginPage>(Shown);
        }

        [Fact]
        public void GoodCredentialsSyncBothDocumentsAndShowTheTabs()
        {
            LogIn();
            WaitFor<OverviewPage>();

            var documents = new DBHelper().GetDocuments();
            Assert.Equal(new[] { "Quarterly Report Q3 2026", "NAV Statement October 2026" }, documents.Select(d => d.titolo));
            var served = Path.Combine(AppContext.BaseDirectory, "Documents", "Quarterly_Report_Q3_2026.pdf");
            // The PDF comes back from ws05 base64-encoded inside a gzipped, base64-encoded answer.
            // Decoding the stored stringaPDF must give back the served file's exact bytes.
            Assert.Equal(File.ReadAllBytes(served), Convert.FromBase64String(documents[0].stringaPDF));
            Assert.Equal("17", new DBHelper().GetUser().idUtente);
        }

        [Fact]
        public void DocumentWhosePdfFailsShowsGenericErrorAndIsNotStored()
        {
            var pdf = Path.Combine(AppContext.BaseDirectory, "Documents", "NAV_Statement_October_2026.pdf");
            // With the file moved away, ws05 finds the document but fails to read its PDF. The
            // whole sync must then fail: an alert, still the login page, and no document kept, not
            // even the first.
            File.Move(pdf, pdf + ".away");
            try
            {
                LogIn();

                WaitFor(() => Launcher.Alerts.Contains("Generic Error: Generic error, retry later."));
                Assert.IsType<LoginPage>(Shown);
                Assert.Empty(new DBHelper().GetDocuments());
            }
            finally
            {
                // Put back in finally so every later test has the file even when an assertion
                // fails.
                File.Move(pdf + ".away", pdf);
            }
        }

        [Fact]
        public void StoredDocumentTakesTheSyncedOneWithItsIdDocumento()
        {
            var db = new DBHelper();
            // Two writes with the same idDocumento: the second must replace the first rather than
            // add a row, leaving only Q3.
            db.CreateDocuments(new List<Document> { new Document { idDocumento = "101", titolo = "Q2" } });

            db.CreateDocuments(new List<Document> { new Document { idDocumento = "101", titolo = "Q3" } });

            Assert.Equal(new[] { "Q3" }, db.GetDocuments().Select(d => d.titolo));
        }

        [Fact]
        public void WrongPasswordShowsLoginError()
        {
            LogIn(password: "wrong");

            WaitFor(() => Launcher.Alerts.Contains("Login Error: Invalid credentials error during login"));
            Assert.IsType<LoginPage>(Shown);
            Assert.Null(new DBHelper().GetUser());
        }

        [Fact]
        public void EmptyFieldsSendNothing()
        {
            // With the form empty, any request to this address would fail and raise an alert, so
            // an empty alert list shows nothing was sent.
            WSHelper.BASE_URL = "http://127.0.0.1:9/";
            try
            {
                Launch();
                Tap("Login");
                var login = (ViewModels.LoginViewModel)Shown.BindingContext;
                // Waits until the login command is no longer busy, so the checks below do not run
                // before it could have raised an alert.
                WaitFor(() => !login.IsBusy);

                Assert.Empty(Launcher.Alerts);
                Assert.IsType<LoginPage>(Shown);
            }
            finally
            {
                WSHelper.BASE_URL = ServiceUrl;
            }
        }

        [Fact]
        public void UnreachableServiceShowsGenericError()
        {
            WSHelper.BASE_URL = "http://127.0.0.1:9/";
            try
            {
                LogIn();

                WaitFor(() => Launcher.Alerts.Contains("Generic Error: Generic error, retry later."));
                Assert.IsType<LoginPage>(Shown);
            }
            finally
            {
                WSHelper.BASE_URL = ServiceUrl;
            }
        }

        [Fact]
        public void StoredUserSyncsAgainOnTheNextStart()
        {
            LogIn();
            WaitFor<OverviewPage>();
            var device = new DBHelper().GetUser().idDispositivo;
            // Stopping and launching again restarts the app on the same home folder, so its stored
            // user and documents remain.
            Launcher.Stop();

            Launch();
            Assert.IsType<SyncAppPage>(Shown);
            WaitFor<OverviewPage>();

            Assert.Empty(Launcher.Alerts);
            // The service echoes the device id the app sends unless it is empty or "0", so an
            // unchanged id shows the app sent the stored one.
            Assert.Equal(device, new DBHelper().GetUser().idDispositivo);
            Assert.Equal(2, new DBHelper().GetDocuments().Count);
        }

        [Fact]
        public void OfflineStartOpensTheTabsOnWhatIsStored()
        {
            WSHelper.BASE_URL = "http://127.0.0.1:9/";
            try
            {
                StartOffline();

                Assert.Empty(Launcher.Alerts);
                Assert.Contains("You are offline", Screen.ToString());
            }
            finally
            {
                WSHelper.BASE_URL = ServiceUrl;
            }
        }

        [Fact]
        public void LinksOpenTheSiteAtRegistrationResetAndReminder()
        {
            Launch();

            Tap("Sign in");
            Tap("Forgot password?");
            Tap("Forgot username?");

            // Takes the text after view= in each opened URI's query, in the order the links were
            // tapped.
            Assert.Equal(new[] { "registration", "reset", "remind" }, Launcher.OpenedUris.Select(u => u.Query.Split("view=")[1]));
        }
    }
}
