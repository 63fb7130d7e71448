/*
 * Contract for a shop's online delivery records: save one, read by package id, update from a
 * packet, and a SetPackageDeclareValue step that takes and returns a list of orders.
 */
using System;
using System.Collections.Generic;
using JSON.GTA.Ali.Entity;
using JSON.GTA.Entity;

namespace JSON.GTA.Ali.DAL
{
    /// <summary>
    /// 线上发货信息数据访问
    /// </summary>
    public interface IOnlineDeliveryDAL
    {
        Boolean Save(OnlineShop currentShop, AliOnlineDelivery value);

        AliOnlineDelivery Read(OnlineShop currentShop, long packageId);

        void Update(OnlineShop currentShop, OrderPacketInfo PacketData);

        List<AliOrder> SetPackageDeclareValue(OnlineShop currentShop, List<AliOrder> datas);
    }
}
