/*
 * Raised when a login provider cannot be created. It keeps the provider name and formats it as
 * argument 0 of the CreateLoginProviderError resource on every read of Message. ShouldRecord is
 * fixed to true.
 */
namespace JSON.GTA.Exceptions
{
    /// <summary>
    /// 建立CreateLoginProvider失败异常
    /// </summary>
    public class CreateLoginProviderError : NORSALIOException
    {
        /// <summary>
        /// Uses the parameterless base constructor, so no base message is stored and Message comes
        /// only from the override.
        /// </summary>
        public CreateLoginProviderError(string providerName)
        {
            ProviderName = providerName;
        }

        /// <summary>
        /// 漏传的ProviderName
        /// </summary>
        public string ProviderName { get; set; }

        /// <summary>
        /// 是否记录
        /// </summary>
        public override bool ShouldRecord
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// 显示消息
        /// </summary>
        public override string Message
        {
            get
            {
                return string.Format(ErrorMessage.CreateLoginProviderError, ProviderName);
            }
        }
    }
}
