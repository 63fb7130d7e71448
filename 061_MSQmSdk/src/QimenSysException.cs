using System;

namespace MS.Qm.Sdk
{
    /// <summary>
    /// A failure of the Qimen gateway itself rather than of the called API.
    /// </summary>
    public class QimenSysException : Exception
    {
        public QimenSysException(string code, string message) : base(message)
        {
            Code = code;
        }

        public string Code { get; private set; }
    }
}
