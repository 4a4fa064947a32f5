/*
 * Contract for reading this device's push-notification token, implemented for each platform.
 */
namespace DeviceTokenPushMessaging
{
    public interface PushDeviceToken
    {
        string GetDeviceToken();
    }
}
