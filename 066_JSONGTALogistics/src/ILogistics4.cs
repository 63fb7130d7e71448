using System.Windows;
using JSON.GTA.API.Contract;

namespace JSON.GTA.Logistics
{
    /// <summary>
    /// 支持无窗口单个下单和账号设置的物流插件
    /// </summary>
    public interface ILogistics4
    {
        /// <summary>
        /// 单个下单，不打开窗口
        /// </summary>
        LogisticsResult2 SubmitSingle(LogisticsOrder2 order, ShopType shopType);

        /// <summary>
        /// 设置物流账号
        /// </summary>
        void SetAccouct(Window owner);

        /// <summary>
        /// 验证物流账号（未设置时打开登录窗口）
        /// </summary>
        bool ValidationLogin();
    }
}
