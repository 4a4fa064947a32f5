/*
 * Supplies the Android push token to shared code through the Xamarin.Forms DependencyService,
 * returning Firebase's instance-id token.
 */
using DeviceTokenPushMessaging;
using Xamarin.Forms;

[assembly: Dependency(typeof(DRARETRA.LU.Droid.PushDeviceTokenDroid))]
namespace DRARETRA.LU.Droid
{
    public class PushDeviceTokenDroid : PushDeviceToken
    {
        public string GetDeviceToken()
        {
            return Firebase.Iid.FirebaseInstanceId.Instance.Token;
        }
    }
}
