using Android.App;
using Android.Content;
using Android.OS;

namespace DRARETRA.LU.Droid
{
    /// <summary>
    /// The launcher activity: it starts MainActivity and leaves the back stack.
    /// </summary>
    [Activity(Label = "DRARETRA.LU", Icon = "@mipmap/icon", Theme = "@style/MainTheme", MainLauncher = true, NoHistory = true)]
    public class SplashActivity : Activity
    {
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            StartActivity(new Intent(this, typeof(MainActivity)));
            Finish();
        }
    }
}
