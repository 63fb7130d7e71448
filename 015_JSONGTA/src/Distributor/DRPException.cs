using System;

namespace JSON.GTA.Distributor
{
    /// <summary>
    /// DRP异常
    /// </summary>
    public class DRPException:Exception
    {
        /// <summary>
        /// DRP异常
        /// </summary>
        /// <param name="isTrue"></param>
        /// <param name="messageCode"></param>
        /// <param name="message"></param>
        public DRPException(bool isTrue,string messageCode,string message) : base(message)
        {
            // The base message is kept apart from MessageCode. IsTrue lets a caller tell a
            // completed call from a failed one.
            IsTrue = isTrue;
            MessageCode = messageCode;
        }

        /// <summary>
        /// 是否正确完成
        /// </summary>
        public bool IsTrue { get; set; }

        /// <summary>
        /// 错误信息
        /// </summary>
        public string MessageCode { get; set; }
    }
}
