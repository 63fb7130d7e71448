/*
 * Reply envelope: Data holds the payload, and ErrorCode and ErrorMessage describe failures.
 */
namespace MS.GTA.SDK.Client
{
    public class ResponseResult<T>
    {
        public T Data { get; set; }
        public string ErrorCode { get; set; }
        public string ErrorMessage { get; set; }
        public bool Status { get; set; }
    }
}
