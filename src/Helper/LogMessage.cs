using System;
using System.Diagnostics;

namespace DRARETRA.LU.Helper
{
    public static class LogMessage
    {
        /// <summary>
        /// Writes a message, and the exception when one is given, to the debug log.
        /// </summary>
        public static void Write(string message, Exception exception = null)
        {
            Debug.WriteLine(exception == null ? message : message + ": " + exception);
        }
    }
}
