/*
 * Single shared instance that re-authorizes an online shop through the shop's own controller.
 */
using JSON.GTA.Entity;

namespace JSON.GTA.BLL
{
    /// <summary>
    /// 速卖通店铺：授权失效时由店铺的控制器重新登录（授权）
    /// </summary>
    public class AliShopBLL
    {
        private static readonly AliShopBLL _current = new AliShopBLL();

        public static AliShopBLL Current
        {
            get { return _current; }
        }

        /// <summary>
        /// 重新登录店铺，成功后店铺为已授权
        /// </summary>
        public bool Login(OnlineShop shop)
        {
            // Returns true only when a controller exists, its Login succeeds and the shop then
            // reports authorized. Without a controller it returns false without calling anything.
            return shop.Contrller != null && shop.Contrller.Login(shop) && shop.Authrized;
        }
    }
}
