/*
 * Base of the tests that drive the app as a phone. The web service starts once and all tests share
 * it. Each test gets its own home folder, with connectivity on, and a Dispose that stops the app,
 * deletes the folder and fails on any recorded crash. Tests run one at a time because they share
 * the environment variables, the connectivity flag and the static launcher.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading;
using Android.App;
using Device;
using DRARETRA.LU.Models;
using DRARETRA.LU.Models.Entities;
using DRARETRA.LU.Views;
using Plugin.Connectivity;
using Xamarin.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace DRARETRA.LU.Tests
{
    /// <summary>
    /// Each test is a new phone: a new home folder, the app started through the launcher, the web
    /// service stand-in on a free loopback port.
    /// </summary>
    public abstract class PhoneTest : IDisposable
    {
        protected static readonly string ServiceUrl;
        protected readonly string Home = Directory.CreateTempSubdirectory("phone-").FullName;

        /// <summary>
        /// A static constructor, so the service starts once per test run.
        /// </summary>
        static PhoneTest() => ServiceUrl = StartService();

        protected PhoneTest()
        {
            // The app's files go under this per-test folder. With XDG_DATA_HOME cleared, .NET's
            // local application data folder on Unix falls back to HOME/.local/share, which is
            // created below so it exists.
            Environment.SetEnvironmentVariable("HOME", Home);
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", null);
            Directory.CreateDirectory(Path.Combine(Home, ".local", "share"));
            // A test may turn connectivity off, so each new test starts connected.
            CrossConnectivity.Current.IsConnected = true;
        }

        static string StartService()
        {
            var service = WebService.Program.Create(new[] { "--urls", "http://127.0.0.1:0", "--Logging:LogLevel:Default=Warning" });
            service.StartAsync().GetAwaiter().GetResult();
            var url = service.Urls.First() + "/WS_DRARETRA/DRARETRA.asmx/";
            Environment.SetEnvironmentVariable("WS_BASE_URL", url);
            return url;
        }

        protected static void Launch() => Launcher.Launch(typeof(App).Assembly);

        protected static Screen Screen => Screen.Read();

        protected static Page Shown => Screen.Read().Page;

        protected static void Tap(string text) => Act(text, null);

        protected static void Type(string field, string text) => Act(field, text);

        static void Act(string text, string input)
        {
            var screen = Screen.Read();
            // Find gives 0 when no element matches, and Act rejects 0. A missing text therefore
            // fails here, with the whole screen in the message.
            Assert.True(screen.Act(screen.Find(text), input), $"No \"{text}\" on the screen:\n{screen}");
        }

        /// <summary>The text of the file that the PDF reader on the screen shows.</summary>
        protected static string ShownPdf()
        {
            var reader = Assert.IsType<PdfLocalReaderPage>(Shown);
            var source = (UrlWebViewSource)((WebView)reader.Content).Source;
            return File.ReadAllText(new Uri(source.Url).LocalPath);
        }

        protected static void WaitFor(Func<bool> condition)
        {
            var until = DateTime.Now.AddSeconds(20);
            // Polls every 50 ms for up to 20 s, then fails with the screen and the alerts so far.
            while (!Launcher.Run(condition))
            {
                Assert.True(DateTime.Now < until, $"Timed out on the screen:\n{Screen.Read()}\nafter: {string.Join(", ", Launcher.Alerts)}");
                Thread.Sleep(50);
            }
        }

        protected static void WaitFor<TPage>() => WaitFor(() => Screen.Read().Page is TPage);

        protected static void LogIn(string user = "investor", string password = "Fund2026!")
        {
            Launch();
            Type("Username", user);
            Type("Password", password);
            Tap("Login");
        }

        /// <summary>A stored user and no network: the app opens its tabs on what is stored.</summary>
        protected static void StartOffline()
        {
            new DBHelper().CreateUser(new User { user = "u", pass = "p", idUtente = "17", idDispositivo = "1" });
            CrossConnectivity.Current.IsConnected = false;
            Launch();
            WaitFor<OverviewPage>();
        }

        public void Dispose()
        {
            Launcher.Stop();
            CrossConnectivity.Current.IsConnected = true;
            Directory.Delete(Home, true);
            // Checked last, so the app is stopped and the folder deleted even when a crash fails
            // the test.
            Assert.Empty(Launcher.Crashes);
        }
    }
}
