using System;
using JSON.GTA.API.Contract;

namespace JSON.GTA.LoginCore
{
    /// <summary>
    /// 登录核心类接口
    /// </summary>
    public interface ILogin
    {
        /// <summary>
        /// Provider名称
        /// </summary>
        string ProviderName { get; }

        /// <summary>
        /// Icon路径
        /// </summary>
        Uri Icon { get; }

        /// <summary>
        /// 应用Api的AppKey
        /// </summary>
        string AppKey { get; }

        /// <summary>
        /// 应用Api的AppSecret
        /// </summary>
        string AppSecret { get; }

        /// <summary>
        /// 回调url
        /// </summary>
        string CallBackUrl { get; }

        /// <summary>
        /// 打开授权页面
        /// </summary>
        void OpenAuthorizeUri();

        /// <summary>
        /// 得到账号三方信息
        /// </summary>
        /// <param name="authorizeCode">授权码</param>
        /// <param name="sourceLoginId">账号ID</param>
        /// <returns>账号三方信息</returns>
        ThirdPartyAccount Authorize(string authorizeCode, string sourceLoginId = null);

        /// <summary>
        /// 刷新账号Token
        /// </summary>
        /// <param name="refreshToken">账号刷新Token</param>
        /// <returns>账号Token</returns>
        string RefreshAccessToken(string refreshToken);
    }
}
