namespace JSON.GTA.Logistics.CALVERO
{
    /// <summary>
    /// 登录保存的帐号：[customer_userid, customer_id, 用户名, 密码]
    /// </summary>
    public class CusIdAndToken
    {
        /// <summary>
        /// 未登录时为 null
        /// </summary>
        public string[] CusIdToken
        {
            get { return LogisticsClientHelper.Read(Helper.Company); }
        }
    }
}
