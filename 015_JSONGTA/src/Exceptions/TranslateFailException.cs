/*
 * Signals a failed translation with the TranslateFailMessage resource text.
 */
using System;

namespace JSON.GTA.Exceptions
{
    public class TranslateFailException : Exception
    {
        public TranslateFailException()
            : base(ErrorMessage.TranslateFailMessage)
        { }
    }
}
