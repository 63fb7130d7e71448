/*
 * Tests the order wrapper behind the create window and the extensions that turn the sender and
 * products into the client's LDO types. NewSource builds one order with two product lines whose
 * weights are 120 and 80. When the order's declared weight is zero, the wrapper sums those lines.
 * Validation only reports the missing channel until one is set. The second test converts a sender
 * and the wrapped products and checks which fields land where.
 */
using JSON.GTA.Logistics;
using JSON.GTA.Logistics.WeDo;
using System;
using System.Collections.ObjectModel;
using System.Linq;
using Xunit;

namespace Backend.Tests
{
    /// <summary>
    /// 049 WeDo: create and labels run in windows over 059's WeDo client (tested with 059), and
    /// the tracking query is not offered; the order rules the create window submits with and the
    /// sender and products it hands to the client are run here.
    /// </summary>
    public class WeDoTests
    {
        /// <summary>
        /// Only the order's declared weight varies; quantities, product weights and the first
        /// line's price and remark stay fixed.
        /// </summary>
        static LogisticsOrder2 NewSource(double declareWeight)
        {
            return new LogisticsOrder2
            {
                Number = "A1",
                Receiver = new LogisticsReceiver { Name = "Ivan", Street1 = "Lenina 1", City = "Moscow", Country = new Country2("RU", "俄罗斯", "Russia") },
                OldLogistics = new LogisticsResult2(null, "ePacket"),
                DeclareWeight = declareWeight,
                DeclareValue = 12,
                Products = new ReadOnlyCollection<LogisticsProduct2>(new[]
                {
                    new LogisticsProduct2 { SkuCode = "S1", Quantity = 2, DeclareWeight = 120, DeclareValue = 2.5, Remark = "red cup" },
                    new LogisticsProduct2 { SkuCode = "S2", Quantity = 1, DeclareWeight = 80 },
                }),
            };
        }

        [Fact]
        public void Order_FallsBackToTheProductWeightsAndNeedsAChannel()
        {
            var order = new Order(NewSource(0));

            // A zero order weight falls back to 120 + 80 = 200. Lines are summed without
            // multiplying by quantity, so S1's two units count once.
            Assert.Equal(200, order.Weight);
            // A non-zero order weight is kept as given.
            Assert.Equal(50, new Order(NewSource(50)).Weight);
            // The channel is the only missing field, so its message is the whole error.
            Assert.Equal("渠道不能为空", order.Error);

            order.Channel = new TransportWay { Code = "WD1", Name = "WeDo Air" };
            Assert.Equal(string.Empty, order.Error);
        }

        [Fact]
        public void Submit_HandsTheSenderAndProductsInTheClientsShape()
        {
            var sender = new SenderAddress { Name = "Li", Phone = "0571", CountryCode = "CN", CountryNameEn = "China", Province2 = "浙江", City = "Hangzhou", PostCode = "310000", Address = "Road 1" };
            var products = new Order(NewSource(0)).ContainProduct.ToList();
            // Clearing the second line's weight shows that a null weight becomes 0 in the client
            // list.
            products[1].DelcareWeigth = null;

            // Province2 maps to Province, CountryNameEn to CountryCnName and Address to Street.
            var address = sender.AddressToAddressLDO();
            var list = products.ToProductListLDO();

            Assert.Equal("浙江", address.Province);
            Assert.Equal("China", address.CountryCnName);
            Assert.Equal("Road 1", address.Street);
            Assert.Equal(new[] { "S1", "S2" }, list.Select(p => p.SkuCode));
            Assert.Equal(120M, list[0].DeclareWeight);
            Assert.Equal(0M, list[1].DeclareWeight);
            // The unit price is passed as text, and the product remark becomes Distribution.
            Assert.Equal("2.5", list[0].UnitPrice);
            Assert.Equal("red cup", list[0].Distribution);
        }
    }
}
