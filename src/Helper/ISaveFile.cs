using System.Threading.Tasks;

namespace DRARETRA.LU.Helper
{
    public interface ISaveFile
    {
        /// <summary>
        /// Writes the data to a file of that name on the device and returns its full path.
        /// </summary>
        Task<string> SaveFiles(string filename, byte[] data);
    }
}
