// Stand-ins for the plug-ins that no registry serves: Plugin.CurrentActivity, Plugin.Permissions,
// Xam.Plugin.Connectivity, Xam.Plugin.DeviceInfo and Firebase's instance id.
using System;
using System.IO;
using System.Linq;
using System.Net.NetworkInformation;
using Android.App;
using Android.OS;

namespace Plugin.CurrentActivity
{
    public class CrossCurrentActivity
    {
        public static CrossCurrentActivity Current { get; } = new CrossCurrentActivity();

        public Activity Activity { get; private set; }

        public void Init(Activity activity, Bundle bundle) => Activity = activity;
    }
}

namespace Plugin.Permissions
{
    public class PermissionsImplementation
    {
        public static PermissionsImplementation Current { get; } = new PermissionsImplementation();

        /// <summary>No permission is ever asked for here, so there is no request to answer.</summary>
        public void OnRequestPermissionsResult(int requestCode, string[] permissions, Android.Content.PM.Permission[] grantResults)
        {
        }
    }
}

namespace Plugin.Connectivity
{
    public class CrossConnectivity
    {
        public static CrossConnectivity Current { get; } = new CrossConnectivity();

        bool? connected;

        /// <summary>
        /// True while a network interface other than loopback is up, unless a test has set it.
        /// </summary>
        public bool IsConnected
        {
            get => connected ?? NetworkInterface.GetAllNetworkInterfaces().Any(n =>
                n.NetworkInterfaceType != NetworkInterfaceType.Loopback && n.OperationalStatus == OperationalStatus.Up);
            set => connected = value;
        }
    }
}

namespace Plugin.DeviceInfo
{
    public enum Platform
    {
        Android,
    }

    public class CrossDeviceInfo
    {
        public static CrossDeviceInfo Current { get; } = new CrossDeviceInfo();

        public Platform Platform => Platform.Android;

        public string Model => System.Environment.MachineName;

        public Version VersionNumber => System.Environment.OSVersion.Version;

        public string AppVersion => Xamarin.Forms.Application.Current?.GetType().Assembly.GetName().Version?.ToString(3) ?? "";
    }
}

namespace Firebase.Iid
{
    public class FirebaseInstanceId
    {
        public static FirebaseInstanceId Instance { get; } = new FirebaseInstanceId();

        /// <summary>The device's push token: made once per device and kept in its home.</summary>
        public string Token
        {
            get
            {
                var file = Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.UserProfile), ".firebase-iid");
                if (!File.Exists(file))
                    File.WriteAllText(file, Guid.NewGuid().ToString("N"));
                return File.ReadAllText(file);
            }
        }
    }
}
