using System;

namespace JSON.GTA.Exceptions
{
    /// <summary>
    /// Plain Exception subclass with no record or window flags, unlike NORSALIOException.
    /// </summary>
    public class BaseException : Exception
    {
        public BaseException() : base()
        {

        }

        public BaseException(string message) : base(message)
        {
        }

        public BaseException(string message, Exception innerException) : base(message, innerException)
        {
        }
    }
}
