/*
 * Generic reply envelope with status, code, message, error link and data, plus factories for
 * failed and successful results.
 */
namespace MS.Qm.Sdk
{
    public class ResponseResult
    {
        public string Code { get; set; }
        public object Data { get; set; }
        public string ErrorLink { get; set; }
        public string Message { get; set; }
        public bool Status { get; set; }
    }
    public class ResponseResult<T> : ResponseResult
    {
        /// <summary>
        /// Hides the base Data, so a reference typed as ResponseResult reads the separate base
        /// property, not this one.
        /// </summary>
        public new T Data { get; set; }
        public static ResponseResult<T> Error(string msg, string errorCode)
        {
            return new ResponseResult<T>
            {
                Status = false,
                Message = msg,
                Code = errorCode
            };
        }
        /// <summary>
        /// Code stays unset on success; the message defaults to "Success".
        /// </summary>
        public static ResponseResult<T> Success(T data, string message = "Success")
        {
            var result = new ResponseResult<T>();
            result.Status = true;
            result.Data = data;
            result.Message = message;
            return result;
        }
    }
}
