/*
 * Maps each shop shipping way found in the source orders to an EcExpress channel by Chinese name,
 * then assigns the chosen channel to every order.
 */
namespace JSON.GTA.Logistics.EcExpress
{
    using System.Linq;

    partial class ViewModels
    {
        /// <summary>
        /// 店铺物流方式映射到 EcExpress 渠道（按中文名）。
        /// </summary>
        public void MappingWays()
        {
            // Each distinct shipping way is sent once. A null result leaves every order's channel
            // unchanged.
            var result = new LogisticsHelper().Mapping(ShopType, LogisticsCompany.EcExpress, Source.Select(s => s.OldLogistics.ShippingWay).Distinct().ToArray(), Channels.Select(c => c.NameCn).ToArray(), true);
            if (result != null)
            {
                foreach (var order in Orders)
                {
                    // First throws if no channel's NameCn equals the mapped name.
                    order.Channel = Channels.First(p => p.NameCn == result[order.Source.OldLogistics.ShippingWay]);
                }
            }
        }
    }
}
