using JSON.GTA.Logistics;
using JSON.GTA.Logistics.BRATALIX;
using System;
using System.Collections.ObjectModel;
using Xunit;

namespace Backend.Tests
{
    /// <summary>
    /// 003 BRATALIX. The label job (getLabel, then open the address) starts with Helper.ValidationLogin,
    /// whose body names the account window, so Mono (no WPF) cannot compile it, and the query only
    /// throws: the rules that gate a submit are run here.
    /// </summary>
    public class BRATALIXTests
    {
        static LogisticsOrder2 Order(string name, string city, string postcode, string province, params LogisticsProduct2[] products)
        {
            return new LogisticsOrder2
            {
                Number = "ORDER-1",
                Receiver = new LogisticsReceiver { Name = name, City = city, Postcode = postcode, Province = province, Street1 = "Main St 1", Country = new Country2("US", "美国", "United States") },
                OldLogistics = new LogisticsResult2(null, "ePacket"),
                Products = new ReadOnlyCollection<LogisticsProduct2>(products),
            };
        }

        [Fact]
        public void Order_ReportsMissingAndOverlongReceiverFields()
        {
            var order = new BRATALIXOrder(Order(new string('a', 64), " ", "1234567890123456", "CA"));

            Assert.Equal(string.Join(Environment.NewLine, "长度超出限制", "不能为空", "长度超出限制"), order.Error);

            order.Receiver = "John";
            order.RCity = "Austin";
            order.RPostCode = "73301";
            Assert.Equal(string.Empty, order.Error);
        }

        [Fact]
        public void Product_NeedsEnglishNamePriceAndQuantity()
        {
            var product = new OrderProduct(new LogisticsProduct2 { TradeNameCn = "杯子", Quantity = 0 });

            Assert.Equal(0.3, product.DeclareWeight);
            Assert.Equal(3, product.Error.Split('、').Length);

            product.DeclareNameEn = "Cup";
            product.DeclarePrice = 2.5;
            product.DeclareQuantity = 1;
            Assert.Null(product.Error);
        }
    }
}
