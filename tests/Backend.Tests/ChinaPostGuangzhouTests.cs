using JSON.GTA.Logistics;
using JSON.GTA.Logistics.ChinaPostGuangzhou;
using System;
using System.Collections.ObjectModel;
using Xunit;

namespace Backend.Tests
{
    /// <summary>
    /// 009 ChinaPostGuangzhou holds entities only: the order built from the host's order and the
    /// product rules that gate it.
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

            Assert.Equal("RS", order.Rcountry);
            Assert.Equal("Knez Mihailova 1 Stan 4", order.Raddress);
            Assert.Equal("0111", order.Rphone);
            Assert.Equal("A1000", order.ContainProduct[0].ProductId);
            Assert.Equal("不能为空", order.Error);

            order.ShipWay = new Channel();
            Assert.Equal("", order.Error);
        }

        [Fact]
        public void Product_DropsSpecialCharactersAndRefusesThemWhenTyped()
        {
            var order = new Order(Source(new LogisticsProduct2 { TradeNameCn = "杯子<大>", TradeNameEn = "Cup & \"Mug\"", Quantity = 2 }));
            var product = order.ContainProduct[0];

            Assert.Equal("杯子大", product.ProductNameCN);
            Assert.Equal("Cup  Mug", product.ProductNameEN);
            Assert.Equal(0.1, product.ProductWeight);
            Assert.Equal(2.0, product.ProductPrice);
            Assert.Equal("", product.Error);

            product.ProductNameEN = "Cup's";
            Assert.Equal("不能含有特殊字符", product["ProductNameEN"]);
        }
    }
}
