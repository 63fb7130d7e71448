using JSON.GTA.ControlLibrary;
using JSON.GTA.Logistics.CDEKHaiWai.Properties;

namespace JSON.GTA.Logistics.CDEKHaiWai
{
    #region 封装CDEK物流返回数据格式
    /// <summary>
    /// CDEK物流信息
    /// </summary>
    public class CDEKError
    {
        /// <summary>
        /// 构造返回对象
        /// </summary>
        /// <param name="errorMessage">错误消息</param>
        /// <param name="errorCode">错误代码</param>
        public CDEKError(string errorMessage, string errorCode)
        {
            // Both values are stored exactly as passed; neither is checked for null.
            this.ErrorCode = errorCode;
            this.ErrorMessage = errorMessage;
        }

        /// <summary>
        /// 错误代码 0正确，1错误
        /// </summary>
        public string ErrorCode { get; set; }

        /// <summary>
        /// 结果 /错误消息
        /// </summary>
        public string ErrorMessage { get; set; }

        #endregion

      
    }
}
