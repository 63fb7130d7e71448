/*
 * Builds a new Tmall ShopInfo from an OnlineShop with a fresh Guid, the current member's id and a
 * purchase status looked up by shop identity.
 */
using System;
using JSON.GTA.API.Contract;
using JSON.GTA.Entity;

namespace JSON.GTA.Logistics.SoldaLio
{
	public static class OnlineShopExMethod
	{
		public static ShopInfo ConverterToShopInfo(this OnlineShop shop)
		{
			bool isPurchase = AppContext.CheckUpShopIsPurchase(shop.ShopIdentity);
			var info = new ShopInfo(Guid.NewGuid(), shop.ShopId, AppContext.OnlineAccount.GetMemberId(), shop.ShopIdentity, ShopType.Tmall, isPurchase, shop.Nickname, shop.RefreshToken, shop.AccessToken);
			return info;
		}
	}
}
