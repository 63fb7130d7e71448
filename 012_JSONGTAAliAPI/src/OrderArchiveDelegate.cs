/*
 * Declares a delegate type that loads an AliOrder for a shop by order ID.
 */
using JSON.GTA.Ali.Entity;
using JSON.GTA.Entity;

namespace JSON.GTA.Ali.API
{
    public class OrderArchiveDelegate
    {
        public delegate AliOrder LoadOrder(OnlineShop currentShop, long orderId);
    }
}
