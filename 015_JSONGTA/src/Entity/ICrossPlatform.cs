using JSON.GTA.API.Contract;
using System;

namespace JSON.GTA.Entity
{
    /// <summary>
    /// 表示线上的商品接口
    /// </summary>
    public interface ICrossPlatform
    {
        /// <summary>
        /// 获取或设置线上商品的标题
        /// </summary>
        string Subject { get; set; }

        /// <summary>
        /// 获取线上商品的图片
        /// </summary>
        string Image { get; }

        /// <summary>
        /// 获取或设置最近一次刷新商品的时间
        /// </summary>
        DateTime UpdateTime { get; set; }

        /// <summary>
        /// 获取商品所有者的店铺类型
        /// </summary>
        ShopType ShopType { get; }

        /// <summary>
        /// 原始商品对象
        /// </summary>
        object Source { get; set; }

        /// <summary>
        /// 原始商品对象的商铺类型
        /// </summary>
        ShopType? FromShopType { get; set; }

        /// <summary>
        /// 错误消息
        /// </summary>
        string ErrorMessage { get; set; }

        /// <summary>
        /// 返回捆绑的商品在线上的商品编号
        /// </summary>
        /// <returns></returns>
        string GetProductOnlineId();
    }
}
