/*
 * Declares how shop settings are saved and read per login member.
 */
using JSON.GTA.Wish.Entity;

namespace JSON.GTA.Wish.DAL
{
    public interface IShopDAL
    {
        bool InsertOrUpdateShop(WishShop shop);

        WishShop[] GetShop(int memberId);

        WishShop[] GetOldShop();
    }
}
