namespace MS.GTA.SDK.Model
{
    /// <summary>
    /// Signed and posted by SetAlibabaAuthorization. Without ErpUserId, it returns Gta_UserIdIsNull
    /// and sends no request.
    /// </summary>
    public class AlibabaAuthDto
    {
        /// <summary>
        /// Erp的用户ID
        /// </summary>
        public int? ErpUserId { get; set; }

        /// <summary>
        /// 授权程序生成id
        /// </summary>
        public int? Id { get; set; }

        /// <summary>
        /// 授权码
        /// </summary>
        public string Code { get; set; }

        /// <summary>
        /// 授权名称
        /// </summary>
        public string Name { get; set; }

        public int? ParentId { get; set; }

        /// <summary>
        /// 用户名称
        /// </summary>
        public string UserName { get; set; }
    }
}
