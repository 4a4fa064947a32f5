// Stand-in for Mono.Android's Android.OS, Android.Runtime and Android.Net: bundles, the external
// storage (a folder "sdcard" under the device's home) and file URIs.
using System.Collections.Generic;
using System.IO;

namespace Android.OS
{
    public class Bundle
    {
        readonly Dictionary<string, object> values = new Dictionary<string, object>();

        public void Put(string key, object value) => values[key] = value;

        public object Get(string key) => values.TryGetValue(key, out var value) ? value : null;
    }

    public static class Environment
    {
        public const string MediaMounted = "mounted";

        /// <summary>
        /// In this stub, external storage is a folder named sdcard under the host user's home, not
        /// the device's shared storage as on Android.
        /// </summary>
        public static Java.IO.File ExternalStorageDirectory =>
            new Java.IO.File(Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.UserProfile), "sdcard"));

        public static string ExternalStorageState => Directory.Exists(ExternalStorageDirectory.Path) ? MediaMounted : "removed";
    }
}

namespace Android.Runtime
{
    [System.AttributeUsage(System.AttributeTargets.Parameter | System.AttributeTargets.ReturnValue)]
    public sealed class GeneratedEnumAttribute : System.Attribute
    {
    }
}

namespace Android.Net
{
    public class Uri
    {
        readonly string uri;

        Uri(string uri) => this.uri = uri;

        public static Uri FromFile(Java.IO.File file) => new Uri("file://" + file.Path);

        public string Path => uri.Substring("file://".Length);

        public override string ToString() => uri;
    }
}
