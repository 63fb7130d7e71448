/*
 * Exception for a logistics option that does not exist. It keeps the requested name, fixed after
 * construction, and inserts it as argument 0 of the NoTheLogistics resource text when Message is
 * read.
 */
namespace JSON.GTA.Exceptions
{
    /// <summary>
    /// 没有物流异常
    /// </summary>
    public class NoTheLogisticsException : NORSALIOException
    {
        /// <summary>
        /// No base message or inner exception is passed, so Message comes only from the override.
        /// </summary>
        public NoTheLogisticsException(string logisticsName)
        {
            LogisticsName = logisticsName;
        }

        /// <summary>
        /// 指定的物流
        /// </summary>
        public string LogisticsName { get; private set; }
        /// <summary>
        /// 消息
        /// </summary>
        public override string Message
        {
            get
            {
                return string.Format(ErrorMessage.NoTheLogistics, LogisticsName);
            }
        }
    }
}
