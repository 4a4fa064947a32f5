/*
 * Opens Android's share chooser for the PDF at filePath. The title is used as both the subject and
 * the chooser heading, and the message as the body text.
 */
using System.Threading.Tasks;
using Android.Content;
using DRARETRA.LU.Helper;

namespace DRARETRA.LU.Droid
{
    public class ShareRenderer : IShare
    {
        public Task Show(string title, string message, string filePath)
        {
            var intent = new Intent(Intent.ActionSend);
            intent.SetType("application/pdf");
            intent.PutExtra(Intent.ExtraStream, Android.Net.Uri.FromFile(new Java.IO.File(filePath)));
            intent.PutExtra(Intent.ExtraSubject, title);
            intent.PutExtra(Intent.ExtraText, message);

            var chooserIntent = Intent.CreateChooser(intent, title);
            // NewTask is needed because the chooser is started from the application context rather
            // than from an activity.
            chooserIntent.SetFlags(ActivityFlags.NewTask);
            Android.App.Application.Context.StartActivity(chooserIntent);
            // Returns once the chooser has been requested; it does not wait for the user's choice.
            return Task.CompletedTask;
        }
    }
}
