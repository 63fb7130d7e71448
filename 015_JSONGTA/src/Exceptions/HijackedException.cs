/*
 * Exception carrying a fixed message that asks the user to check the network environment.
 */
namespace JSON.GTA
{
    /// <summary>
    /// 网络请求被劫持（返回了注入广告的页面）
    /// </summary>
    public class HijackedException : Exceptions.NORSALIOException
    {
        public HijackedException()
            : base("网络请求被劫持，返回的不是预期的内容，请检查网络环境。")
        {
        }
    }
}
