/*
 * Download failure exception that passes its message and cause straight to the common base.
 */
using System;

namespace JSON.GTA.Exceptions
{
    public class DownloadFileException : NORSALIOException
    {
        public DownloadFileException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }
}
