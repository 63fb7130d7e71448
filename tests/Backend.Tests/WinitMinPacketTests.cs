using JSON.GTA.API.Contract;
using JSON.GTA.Logistics;
using JSON.GTA.Logistics.WinitMinPacket;
using System.Collections.ObjectModel;
using System.Linq;
using Xunit;

namespace Backend.Tests
{
    /// <summary>
    /// 051 WinitMinPacket. Create and labels run in windows (the create view model holds its
    /// window), so the order rules the create window submits with are run here.
    /// </summary>
    public class WinitMinPacketTests
    {
        [Fact]
        public void EbayOrders_NeedTransactionAndItemIdsOnEveryProduct()
        {
            var source = new LogisticsOrder2
            {
                Number = "A1",
                Receiver = new LogisticsReceiver { Name = "Ivan", Street1 = "Lenina 1", Country = new Country2("RU", "俄罗斯", "Russia") },
                OldLogistics = new LogisticsResult2(null, "ePacket"),
                Products = new ReadOnlyCollection<LogisticsProduct2>(new[] { new LogisticsProduct2 { SkuCode = "S1", Quantity = 1 } }),
            };

            // The create view model passes the shop type's name.
            var ebay = new WinitOrder(source, ShopType.Ebay.ToString()).OrderProducts.Single();
            var ali = new WinitOrder(source, ShopType.Ali.ToString()).OrderProducts.Single();

            Assert.Equal("订单是Ebay订单时,交易ID不能为空!、订单是Ebay订单时,条目ID不能为空!", ebay.Error);
            Assert.Null(ali.Error);
            ebay.TransactionID = "T1";
            ebay.ItemID = "I1";
            Assert.Null(ebay.Error);
        }
    }
}
