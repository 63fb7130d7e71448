/*
 * Checks that an Order built from a host order copies the receiver and products into its own
 * fields, and that it reports a validation error until a shipping channel is set.
 */
using JSON.GTA.Logistics;
using JSON.GTA.Logistics.ChinaPostGuangzhou;
using System;
using System.Collections.ObjectModel;
using Xunit;

namespace Backend.Tests
{
    /// <summary>
    /// 009 ChinaPostGuangzhou holds entities only: the order built from the host's order and the
    /// rule that gates it.
    /// </summary>
    public class ChinaPostGuangzhouTests
    {
        static LogisticsOrder2 Source(params LogisticsProduct2[] products)
        {
            return new LogisticsOrder2
            {
                Number = "A100",
                Receiver = new LogisticsReceiver { Name = "Ivan", City = "Beograd", Street1 = "Knez Mihailova 1", Street2 = "Stan 4", Tel = "0111", Country = new Country2("SRB", "塞尔维亚", "Serbia") },
                OldLogistics = new LogisticsResult2("RR1CN", "ePacket"),
                Products = new ReadOnlyCollection<LogisticsProduct2>(products),
            };
        }

        [Fact]
        public void Order_TakesTheReceiverAndNeedsAShippingWay()
        {
            var order = new Order(Source(new LogisticsProduct2 { TradeNameCn = "杯子", TradeNameEn = "Cup", Quantity = 1 }));

            // The receiver's three-letter country code SRB is expected as the two-letter RS.
            Assert.Equal("RS", order.Rcountry);
            // Street1 and Street2 are joined with one space.
            Assert.Equal("Knez Mihailova 1 Stan 4", order.Raddress);
            Assert.Equal("0111", order.Rphone);
            // The expected product id begins with the order number A100.
            Assert.Equal("A1000", order.ContainProduct[0].ProductId);
            Assert.Equal("不能为空", order.Error);

            // Any Channel, even one with nothing set, is enough to clear Error to an empty string.
            order.ShipWay = new Channel();
            Assert.Equal("", order.Error);
        }
    }
}
