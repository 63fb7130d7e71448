/*
 * Contract for business results: an integer error code, its explanatory message, and a success
 * flag.
 */
namespace MS.Qm.Sdk
{
    public interface IBizErroMsg
    {
        //旺店通错误码
        int error_code { get; set; }
        //旺店通错误说明
        string error_message { get; set; }
        //业务是否成功（javascript端固定为success，由程序返回true，否则false）
        bool is_success { get; set; }
    }
}
