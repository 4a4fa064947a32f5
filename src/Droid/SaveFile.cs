/*
 * Writes bytes to a file of the given name at the root of Android external storage and returns
 * that file's full path. It is reached through DependencyService.
 */
using System.IO;
using System.Threading.Tasks;
using DRARETRA.LU.Helper;
using Xamarin.Forms;

[assembly: Dependency(typeof(DRARETRA.LU.Droid.SaveFile))]
namespace DRARETRA.LU.Droid
{
    public class SaveFile : ISaveFile
    {
        public Task<string> SaveFiles(string filename, byte[] data)
        {
            string filePath = Android.OS.Environment.ExternalStorageDirectory.Path + "/" + filename;
            // WriteAllBytes replaces any file already there, and the write finishes before the
            // completed task is returned.
            File.WriteAllBytes(filePath, data);
            return Task.FromResult(filePath);
        }
    }
}
