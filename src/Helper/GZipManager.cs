using System;
using System.IO;
using System.IO.Compression;
using System.Text;

namespace DRARETRA.LU.Helper
{
    public static class GZipManager
    {
        /// <summary>
        /// Base64 text of gzipped data, back to the UTF-8 text that was compressed.
        /// </summary>
        public static string Decompress(string compressedText)
        {
            using (var input = new MemoryStream(Convert.FromBase64String(compressedText)))
            using (var gzip = new GZipStream(input, CompressionMode.Decompress))
            using (var reader = new StreamReader(gzip, Encoding.UTF8))
            {
                return reader.ReadToEnd();
            }
        }
    }
}
