/*
 * Android host activity for the Xamarin.Forms app: OnCreate sets the tab and toolbar layouts,
 * initializes the plugins against this activity, loads App and then registers ShareRenderer. It
 * handles screen-size and orientation changes itself instead of being recreated, and it hands
 * permission results to the Permissions plugin.
 */
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Runtime;
using Android.OS;
using Xamarin.Forms;
using DRARETRA.LU;

namespace DRARETRA.LU.Droid
{
    [Activity(Label = "DRARETRA.LU", Icon = "@mipmap/icon", Theme = "@style/MainTheme", MainLauncher = false, ConfigurationChanges = global::Android.Content.PM.ConfigChanges.ScreenSize | global::Android.Content.PM.ConfigChanges.Orientation)]
    public class MainActivity : global::Xamarin.Forms.Platform.Android.FormsAppCompatActivity
    {
        protected override void OnCreate(Bundle bundle)
        {
            // Assigned before base.OnCreate, because the Forms activity reads these layouts during
            // its setup.
            TabLayoutResource = Resource.Layout.Tabbar;
            ToolbarResource = Resource.Layout.Toolbar;

            base.OnCreate(bundle);

            Plugin.CurrentActivity.CrossCurrentActivity.Current.Init(this, bundle);
            Rg.Plugins.Popup.Popup.Init(this, bundle);
            Xamarin.Forms.Forms.Init(this, bundle);
            Xamarin.FormsMaps.Init(this, bundle);

            LoadApplication(new App());

            Xamarin.Forms.DependencyService.Register<ShareRenderer>();
        }
        public override void OnRequestPermissionsResult(int requestCode, string[] permissions, [GeneratedEnum] Android.Content.PM.Permission[] grantResults)
        {
            // Lets the plugin complete its pending permission requests before the base handler
            // runs.
            Plugin.Permissions.PermissionsImplementation.Current.OnRequestPermissionsResult(requestCode, permissions, grantResults);
            base.OnRequestPermissionsResult(requestCode, permissions, grantResults);


        }
    }
}
