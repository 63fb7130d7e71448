/*
 * Factory methods that each build a new SQLite-backed data-access object bound to the given shop
 * and return it through its interface, so callers depend only on the interfaces.
 */
using JSON.GTA.Entity;
using JSON.GTA.Wish.DAL.Sqlite;

namespace JSON.GTA.Wish.DAL
{
    public class DALFactory
    {
        /// <summary>
        /// Each call creates a new instance; nothing is cached or shared between calls.
        /// </summary>
        public static IOrderDAL CreateOrderDAL(OnlineShop currentShop)
        {
            return new OrderDAL(currentShop);
        }

        public static IShopDAL CreateShopDAL(OnlineShop currentShop)
        {
            return new ShopDAL(currentShop);
        }

        public static IProductDAL CreateProductDAL(OnlineShop currentShop)
        {
            return new ProductDAL(currentShop);
        }

        public static IProductAttrDAL CreateProductAttrDAL(OnlineShop currentShop)
        {
            return new ProductAttrDAL(currentShop);
        }
    }
}
