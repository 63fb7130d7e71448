using JSON.GTA.API.Contract;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace JSON.GTA.Entity
{
    /// <summary>
    /// 离线店铺操作接口
    /// </summary>
    public interface IShopContrller
    {
        /// <summary>
        /// 从某个店铺中获取其标题
        /// </summary>
        /// <param name="shop"></param>
        /// <returns></returns>
        string GetTitle(OnlineShop shop);
        
        /// <summary>
        /// 返回某个商品ID对应的商品数据，如果query为null则返回商品的最新数据（本地商铺使用库存商品）
        /// </summary>
        /// <param name="productId"></param>
        /// <param name="currentShop"></param>
        /// <returns></returns>
        ICrossPlatform GetProductInfoBy(string productId, OnlineShop currentShop);

        /// <summary>
        /// 创建“增加店铺”界面所需的数据页
        /// </summary>
        /// <returns></returns>
        object CreateAddShopDataTemplate();

        /// <summary>
        /// 创建“登录店铺”界面所需的数据页
        /// </summary>
        /// <param name="requireLoginEventArgs"></param>
        /// <returns></returns>
        object CreateLoginDataTemplate(RequireLoginEventArgs requireLoginEventArgs);
        
        /// <summary>
        /// 获取授权
        /// </summary>
        void Authorize();

        /// <summary>
        /// 返回当前登录账号的哈希值
        /// </summary>
        string AuthorizeIdentity { get; }

        /// <summary>
        /// 调用指定的输入以完成登录操作
        /// </summary>
        /// <param name="loginEventArgs"></param>
        bool Login(RequireLoginEventArgs loginEventArgs);

        /// <summary>
        /// 按照指定的店铺直接登录
        /// </summary>
        /// <param name="shop"></param>
        /// <returns></returns>
        bool Login(OnlineShop shop);

        /// <summary>
        /// 增加新店铺
        /// </summary>
        /// <returns></returns>
        OnlineShop Add();

        /// <summary>
        /// 创建默认的店铺设置信息
        /// </summary>
        /// <returns></returns>
        IShopSetting CreateDefaultShopSetting();

        /// <summary>
        /// 返回店铺菜单
        /// </summary>
        NavigationMenus[] NavigationMenus { get; }

        /// <summary>
        /// 依据菜单创建新页面，如果菜单为空或不支持则返回null
        /// </summary>
        /// <param name="currentShop"></param>
        /// <param name="navigationMenu"></param>
        /// <returns></returns>
        Page CreateNewPage(OnlineShop currentShop, NavigationMenus navigationMenu);

        /// <summary>
        /// 设置按钮
        /// </summary>
        ICommand Setting { get; }

        /// <summary>
        /// 是否支持挑选商品的功能
        /// </summary>
        bool CanSelectProduct { get; }

        /// <summary>
        /// 创建一个挑选商品页
        /// </summary>
        /// <param name="currentShop"></param>
        /// <param name="productIds">表示当期默认选择的ID集合</param>
        /// <returns></returns>
        Page CreateSelectProduct(OnlineShop currentShop, int[] productIds = null);
    }
}
