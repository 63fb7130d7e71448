using MS.GTA.SDK.Model.BaseModel;
using System;

namespace MS.GTA.SDK.Model
{
    /// <summary>
    /// Returned by the account calls. The tokens are plain strings. ExpiresIn is a string, while
    /// ExpiryTime is a DateTime.
    /// </summary>
    public class AlibabaAccountDto
    {
        /// <summary>
        /// 授权程序生成id
        /// </summary>
        public int? Id { get; set; }

        /// <summary>
        /// 授权名称
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// 授权是否有效
        /// </summary>
        public bool? IsValid { get; set; }

        /// <summary>
        /// 到期时间
        /// </summary>
        public DateTime? ExpiryTime { get; set; }

        /// <summary>
        /// 账户类型（企业账户 1688，国际账户 Alibaba, 淘宝账户 TaoBao）
        /// </summary>
        public string ResourceOwner { get; set; }

        /// <summary>
        /// erp企业id
        /// </summary>
        public int? EnterpriseId { get; set; }

        /// <summary>
        /// 访问 token
        /// </summary>
        public string AccessToken { get; set; }

        /// <summary>
        /// 阿里Id
        /// </summary>
        public string AliId { get; set; }

        /// <summary>
        /// openapi Refresh Token
        /// </summary>
        public string RefreshToken { get; set; }

        /// <summary>
        /// 过期时间
        /// </summary>
        public string ExpiresIn { get; set; }

        /// <summary>
        /// 授权时间
        /// </summary>
        public DateTime? AuthorizationTime { get; set; }

        /// <summary>
        /// 阿里登录名
        /// </summary>
        public string MemberId { get; set; }
    }

    /// <summary>
    /// ErpUserId is required by GetAlibabaAccountList. Without it, the call returns
    /// Gta_UserIdIsNull and sends no request.
    /// </summary>
    public class AlibabaAccountSearchModel
    {
        /// <summary>
        /// erp用户id （ErpUserId，GTA渠道授权查询的时候传，alibaba拉取数据的时候不传）
        /// </summary>
        public int? ErpUserId { get; set; }
    }
}
