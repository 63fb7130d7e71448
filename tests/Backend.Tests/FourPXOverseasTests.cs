using JSON.GTA.Logistics;
using JSON.GTA.Logistics.FourPXOverseas;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Xunit;

namespace Backend.Tests
{
    /// <summary>
    /// 029 FourPXOverseas: the query and the create dialog both start with Helper.Verification,
    /// whose body names the account window (Mono cannot load it), and the carrier is reached only
    /// over https; the rules that gate a delivery order are run here.
    /// </summary>
    public class FourPXOverseasTests
    {
        static readonly Dictionary<string, string> Insurances = new Dictionary<string, string> { { "NI", "不买保险" }, { "6P", "0.6保费" } };
        static readonly Dictionary<string, string> RemoteAreas = new Dictionary<string, string> { { "Y", "偏远地区附加费" } };

        static LogisticsOrder2 Source(string number, params LogisticsProduct2[] products)
        {
            return new LogisticsOrder2
            {
                Number = number,
                Receiver = new LogisticsReceiver { Name = "John", Street = "Main St 1", City = "Austin", Province = "TX", Postcode = "73301", Country = new Country2("US", "美国", "United States") },
                OldLogistics = new LogisticsResult2(null, "ePacket"),
                Products = new ReadOnlyCollection<LogisticsProduct2>(products),
            };
        }

        [Fact]
        public void Order_TakesTheFirstChoicesAndSixPercentInsuranceNeedsAnAmount_ALongNumberIsReadOnly()
        {
            var order = new OrderInfo(Insurances, RemoteAreas, Source("ORDER-1"));

            Assert.Equal("NI", order.InsurType);
            Assert.Equal("Y", order.RemoteArea);
            Assert.False(order.ReadOnly);
            Assert.Equal(string.Empty, order.Error);

            order.InsurType = "6P";
            Assert.Equal("当保险类型为6%保费时，保险金额必须填写", order.Error);
            order.InsurValue = 0.01;
            Assert.Equal(string.Empty, order.Error);

            // An order number too long for the carrier leaves the order read-only.
            Assert.True(new OrderInfo(Insurances, RemoteAreas, Source("123456789012345678901")).ReadOnly);
        }

        [Fact]
        public void Product_NeedsSkuAndPiecesAndDefaultsItsValue()
        {
            var order = new OrderInfo(Insurances, RemoteAreas, Source("ORDER-1", new LogisticsProduct2 { Quantity = 0 }, new LogisticsProduct2 { SkuCode = "A1", Quantity = 2, DeclareValue = 3.456 }));

            Assert.Equal(2, order.DeclareInvoices[0].DeclareValue);
            Assert.Equal(string.Join(Environment.NewLine, "sku不能为空", "申报数量不能小于1"), order.DeclareInvoices[0].Error);
            Assert.Equal(3.46, order.DeclareInvoices[1].DeclareValue);
            Assert.Equal(string.Empty, order.DeclareInvoices[1].Error);
        }
    }
}
