// Stand-in for Xamarin.Forms' Android platform (Xamarin.Forms.Platform.Android): Forms.Init
// installs headless platform services, and LoadApplication shows the app's pages the way the
// Android platform does: each page that comes to the screen is platform-enabled and sent
// Appearing, modals are kept on the platform's stack, alerts are answered and opened URIs handed
// to the device.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.OS;
using Xamarin.Forms.Internals;

namespace Xamarin.Forms
{
    public static class Forms
    {
        public static void Init(Context activity, Bundle bundle)
        {
            Device.PlatformServices = new HeadlessPlatformServices();
            DependencyService.Register<ISystemResourcesProvider, SystemResourcesProvider>();
        }

        sealed class SystemResourcesProvider : ISystemResourcesProvider
        {
            public IResourceDictionary GetSystemResources() => new ResourceDictionary();
        }

        sealed class HeadlessTicker : Ticker
        {
            /// <summary>
            /// Both timer hooks do nothing, so the ticker never fires and Forms animations never
            /// advance. The Android platform drives them from a native timer.
            /// </summary>
            protected override void EnableTimer()
            {
            }

            protected override void DisableTimer()
            {
            }
        }

        sealed class HeadlessPlatformServices : IPlatformServices
        {
            public bool IsInvokeRequired => !Launcher.IsMainThread;

            public string RuntimePlatform => Device.Android;

            /// <summary>
            /// Always Light here, where the Android platform reports the device's theme.
            /// </summary>
            public OSAppTheme RequestedTheme => OSAppTheme.Light;

            public void BeginInvokeOnMainThread(Action action) => Launcher.Post(action);

            public Ticker CreateTicker() => new HeadlessTicker();

            public Assembly[] GetAssemblies() => AppDomain.CurrentDomain.GetAssemblies();

            public string GetHash(string input) => GetMD5Hash(input);

            public string GetMD5Hash(string input) =>
                Convert.ToHexString(System.Security.Cryptography.MD5.HashData(System.Text.Encoding.UTF8.GetBytes(input)));

            public double GetNamedSize(NamedSize size, Type targetElementType, bool useOldSizes) => size switch
            {
                NamedSize.Micro => 10,
                NamedSize.Small => 12,
                NamedSize.Large => 20,
                _ => 14,
            };

            public Color GetNamedColor(string name) => Color.Default;

            /// <summary>
            /// Throws here, where Xamarin.Forms downloads the URI's content.
            /// </summary>
            public Task<Stream> GetStreamAsync(Uri uri, CancellationToken cancellationToken) => throw new NotSupportedException();

            /// <summary>
            /// Throws here, where the Android platform returns the app's isolated storage.
            /// </summary>
            public IIsolatedStorageFile GetUserStoreForApplication() => throw new NotSupportedException();

            public void OpenUriAction(Uri uri) => Launcher.OpenUri(uri);

            public void StartTimer(TimeSpan interval, Func<bool> callback)
            {
                Timer timer = null;
                timer = new Timer(_ => Launcher.Post(() =>
                {
                    if (!callback())
                        timer.Dispose();
                }), null, interval, interval);
            }

            public void QuitApplication()
            {
            }

            /// <summary>
            /// Every view measures as zero here, where the Android platform measures the native
            /// view.
            /// </summary>
            public SizeRequest GetNativeSize(VisualElement view, double widthConstraint, double heightConstraint) => new SizeRequest(Size.Zero);
        }
    }
}

namespace Xamarin.Forms.Platform.Android
{
    public class FormsAppCompatActivity : Activity
    {
        public static int TabLayoutResource { get; set; }
        public static int ToolbarResource { get; set; }

        protected void LoadApplication(Application application) => HeadlessPlatform.Load(application);
    }

    /// <summary>
    /// The app's navigation root, as the Android platform is: it holds the modal stack and brings
    /// each page that comes to the screen to life.
    /// </summary>
    sealed class HeadlessPlatform : INavigation
    {
        static HeadlessPlatform current;
        readonly Application application;
        readonly List<Page> modals = new List<Page>();
        readonly HashSet<Page> watchedTabs = new HashSet<Page>();
        Page shown;

        HeadlessPlatform(Application application) => this.application = application;

        public static void Load(Application application)
        {
            if (current != null)
                MessagingCenter.Unsubscribe<Page, AlertArguments>(current, "Xamarin.SendAlert");
            current = new HeadlessPlatform(application);
            application.NavigationProxy.Inner = current;
            // Alerts are answered at once here, where Android shows a dialog and waits for a tap.
            // The result is true only when the alert has no Cancel button, so an alert with two
            // buttons always gets Cancel.
            MessagingCenter.Subscribe<Page, AlertArguments>(current, "Xamarin.SendAlert", (page, alert) =>
            {
                Launcher.Alert(alert.Title, alert.Message, alert.Cancel ?? alert.Accept);
                alert.SetResult(alert.Cancel == null);
            });
            var platform = current;
            application.PropertyChanged += (sender, e) =>
            {
                if (e.PropertyName == nameof(Application.MainPage) && platform == current)
                    platform.SetMainPage();
            };
            current.SetMainPage();
            application.SendStart();
        }

        Page Top => modals.Count > 0 ? modals[modals.Count - 1] : application.MainPage;

        void SetMainPage()
        {
            foreach (var modal in modals)
                modal.SendDisappearing();
            modals.Clear();
            shown?.SendDisappearing();
            shown = application.MainPage;
            Show(shown);
        }

        void Show(Page page)
        {
            if (page == null)
                return;
            page.IsPlatformEnabled = true;
            page.SendAppearing();
            if (page is TabbedPage tabs && watchedTabs.Add(tabs))
            {
                var tab = tabs.CurrentPage;
                tabs.CurrentPageChanged += (sender, e) =>
                {
                    tab?.SendDisappearing();
                    tab = tabs.CurrentPage;
                    tab?.SendAppearing();
                };
            }
        }

        public IReadOnlyList<Page> ModalStack => modals;

        public IReadOnlyList<Page> NavigationStack => new List<Page>();

        public Task PushModalAsync(Page modal) => PushModalAsync(modal, true);

        public Task PushModalAsync(Page modal, bool animated)
        {
            Top?.SendDisappearing();
            modals.Add(modal);
            Show(modal);
            return Task.CompletedTask;
        }

        public Task<Page> PopModalAsync() => PopModalAsync(true);

        public Task<Page> PopModalAsync(bool animated)
        {
            var modal = modals[modals.Count - 1];
            modals.RemoveAt(modals.Count - 1);
            modal.SendDisappearing();
            Top?.SendAppearing();
            return Task.FromResult(modal);
        }

        static Exception NotGlobal() => new InvalidOperationException("Global navigation is not supported: use a NavigationPage.");

        public void InsertPageBefore(Page page, Page before) => throw NotGlobal();

        public Task<Page> PopAsync() => throw NotGlobal();

        public Task<Page> PopAsync(bool animated) => throw NotGlobal();

        public Task PopToRootAsync() => throw NotGlobal();

        public Task PopToRootAsync(bool animated) => throw NotGlobal();

        public Task PushAsync(Page page) => throw NotGlobal();

        public Task PushAsync(Page page, bool animated) => throw NotGlobal();

        public void RemovePage(Page page) => throw NotGlobal();
    }
}
