// Stand-in for Android's launcher and main looper. Launch makes the app's folders exist, then
// creates the activity marked MainLauncher = true and calls OnCreate on the main thread, as Android
// does from the manifest. What the phone shows beside the app's screen (alerts, opened URIs,
// started intents) is kept here for tests and handed to the device through Shown.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using Android.Content;
using Android.OS;

namespace Android.App
{
    public static class Launcher
    {
        static readonly BlockingCollection<Action> queue = new BlockingCollection<Action>();
        static Thread mainThread;

        public static readonly List<string> Alerts = new List<string>();
        public static readonly List<System.Uri> OpenedUris = new List<System.Uri>();
        public static readonly List<Intent> StartedIntents = new List<Intent>();
        public static readonly List<Exception> Crashes = new List<Exception>();

        /// <summary>Each alert, opened URI, share or crash, as the device prints it.</summary>
        public static event Action<string> Shown;

        public static bool IsMainThread => Thread.CurrentThread == mainThread;

        public static void Launch(Assembly app)
        {
            Stop();
            foreach (var folder in new[] { System.Environment.SpecialFolder.LocalApplicationData, System.Environment.SpecialFolder.Personal })
                Directory.CreateDirectory(System.Environment.GetFolderPath(folder, System.Environment.SpecialFolderOption.DoNotVerify));
            Directory.CreateDirectory(Android.OS.Environment.ExternalStorageDirectory.Path);
            Alerts.Clear();
            OpenedUris.Clear();
            StartedIntents.Clear();
            Crashes.Clear();

            var launcher = app.GetTypes().First(t => t.GetCustomAttribute<ActivityAttribute>()?.MainLauncher == true);
            Run(() => Start(launcher, null));
        }

        /// <summary>Sends the running app to sleep, as Android does when it leaves the screen.</summary>
        public static void Stop()
        {
            if (mainThread != null && Xamarin.Forms.Application.Current != null)
                Run(() => Xamarin.Forms.Application.Current.SendSleep());
        }

        internal static void StartActivity(Intent intent)
        {
            if (intent.ComponentType != null)
            {
                Start(intent.ComponentType, intent.Extras);
                return;
            }
            StartedIntents.Add(intent);
            var target = intent.Extras.Get(Intent.ExtraIntent) as Intent ?? intent;
            Show(target.Action == Intent.ActionSend
                ? $"Share \"{target.Extras.Get(Intent.ExtraSubject)}\": {target.Extras.Get(Intent.ExtraStream)}"
                : "Intent: " + intent.Action);
        }

        static void Start(Type activity, Bundle bundle) => ((Activity)Activator.CreateInstance(activity)).Create(bundle);

        public static void Alert(string title, string message, string button)
        {
            Alerts.Add(title + ": " + message);
            Show($"Alert \"{title}\": {message} [{button}]");
        }

        public static void OpenUri(System.Uri uri)
        {
            OpenedUris.Add(uri);
            Show("Open " + uri);
        }

        static void Show(string text) => Shown?.Invoke(text);

        /// <summary>Queues an action on the main thread.</summary>
        public static void Post(Action action)
        {
            if (mainThread == null)
            {
                lock (queue)
                {
                    if (mainThread == null)
                    {
                        mainThread = new Thread(Loop) { IsBackground = true, Name = "main" };
                        mainThread.Start();
                    }
                }
            }
            queue.Add(action);
        }

        /// <summary>Runs a function on the main thread and waits for its result.</summary>
        public static T Run<T>(Func<T> function)
        {
            if (IsMainThread)
                return function();
            var result = new TaskCompletionSource<T>(TaskCreationOptions.RunContinuationsAsynchronously);
            Post(() =>
            {
                try { result.SetResult(function()); }
                catch (Exception e) { result.SetException(e); }
            });
            return result.Task.GetAwaiter().GetResult();
        }

        public static void Run(Action action) => Run(() => { action(); return true; });

        static void Loop()
        {
            SynchronizationContext.SetSynchronizationContext(new LooperContext());
            foreach (var action in queue.GetConsumingEnumerable())
            {
                try
                {
                    action();
                }
                catch (Exception e)
                {
                    Crashes.Add(e);
                    Show("Crash: " + e);
                }
            }
        }

        sealed class LooperContext : SynchronizationContext
        {
            public override void Post(SendOrPostCallback d, object state) => Launcher.Post(() => d(state));

            public override void Send(SendOrPostCallback d, object state) => Run(() => d(state));

            public override SynchronizationContext CreateCopy() => this;
        }
    }
}
