/*
 * Contract for showing a share sheet for a file, implemented for each platform.
 */
using System.Threading.Tasks;

namespace DRARETRA.LU.Helper
{
    public interface IShare
    {
        Task Show(string title, string message, string filePath);
    }
}
