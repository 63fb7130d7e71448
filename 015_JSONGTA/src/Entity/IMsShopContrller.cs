using JSON.GTA.API.Contract;

namespace JSON.GTA.Entity
{
    /// <summary>
    /// 速卖通的店铺管理员
    /// </summary>
    public interface IMsShopContrller
    {
        /// <summary>
        /// 按指定店铺获取一个标题
        /// </summary>
        /// <param name="shop"></param>
        /// <returns></returns>
        string GetTitle(MsShop shop);

        /// <summary>
        /// 获取授权
        /// </summary>
        void Authorize();

        /// <summary>
        /// 返回当前登录账号的哈希值
        /// </summary>
        string AuthorizeIdentity { get; }

        /// <summary>
        /// 请求调用端弹出登录框，根据返回的类型来实现部分的登录逻辑
        /// </summary>
        /// <param name="loginEventArgs"></param>
        bool Login(RequireLoginEventArgs loginEventArgs);

        /// <summary>
        /// 返回店铺登录后的店铺信息（如果店铺已通过速卖通的授权则返回店铺信息，未通过授权的应返回null）
        /// </summary>
        /// <returns></returns>
        MsShop Login();

        /// <summary>
        /// 增加新店铺
        /// </summary>
        /// <returns></returns>
        MsShop Add();

        /// <summary>
        /// 清除访问令牌
        /// </summary>
        void ClearRecord();
    }
}
