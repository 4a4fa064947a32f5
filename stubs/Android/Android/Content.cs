// Stand-in for Mono.Android's Android.Content and Android.Content.PM: contexts start activities
// through the Launcher; an intent names an activity type, or carries an action for the device.
using System;
using Android.App;
using Android.OS;

namespace Android.Content
{
    public class Context
    {
        public virtual void StartActivity(Intent intent) => Launcher.StartActivity(intent);
    }

    [Flags]
    public enum ActivityFlags
    {
        NewTask = 0x10000000,
    }

    public class Intent
    {
        public const string ActionSend = "android.intent.action.SEND";
        public const string ActionChooser = "android.intent.action.CHOOSER";
        public const string ExtraStream = "android.intent.extra.STREAM";
        public const string ExtraSubject = "android.intent.extra.SUBJECT";
        public const string ExtraText = "android.intent.extra.TEXT";
        public const string ExtraIntent = "android.intent.extra.INTENT";
        public const string ExtraTitle = "android.intent.extra.TITLE";

        public Intent(string action) => Action = action;

        /// <summary>
        /// In this stub the context is ignored, whereas Android's Intent builds its component name
        /// from the context's package and the activity class.
        /// </summary>
        public Intent(Context packageContext, Type type) => ComponentType = type;

        public string Action { get; }
        public Type ComponentType { get; }
        public string Type { get; private set; }
        public ActivityFlags Flags { get; private set; }
        public Bundle Extras { get; } = new Bundle();

        public Intent SetType(string type)
        {
            Type = type;
            return this;
        }

        public Intent SetFlags(ActivityFlags flags)
        {
            Flags = flags;
            return this;
        }

        public Intent PutExtra(string name, string value) => Put(name, value);

        public Intent PutExtra(string name, Android.Net.Uri value) => Put(name, value);

        Intent Put(string name, object value)
        {
            Extras.Put(name, value);
            return this;
        }

        public static Intent CreateChooser(Intent target, string title)
        {
            var chooser = new Intent(ActionChooser);
            chooser.Extras.Put(ExtraIntent, target);
            chooser.Extras.Put(ExtraTitle, title);
            return chooser;
        }
    }
}

namespace Android.Content.PM
{
    [Flags]
    public enum ConfigChanges
    {
        Orientation = 0x80,
        ScreenSize = 0x400,
    }

    public enum Permission
    {
        Denied = -1,
        Granted = 0,
    }
}
