/*
 * Checks the order model the carrier's create window submits. JOrder copies the receiver and the
 * products from a LogisticsOrder2 and exposes an Error text that lists the fields still missing.
 * Order builds the same US receiver each time, so each test varies only the phone numbers,
 * products and the fields it sets afterwards.
 */
using JSON.GTA.Logistics;
using JSON.GTA.Logistics.MitaVik;
using JSON.GTA.Logistics.MitaVik.Entity;
using System;
using System.Collections.ObjectModel;
using System.Linq;
using Xunit;

namespace Backend.Tests
{
    /// <summary>
    /// 036 MitaVik. Its only job, create, runs in the order window (warehouses, channels and the submit
    /// are in the window's view model), and the plug-in class implements ILogistics4, whose SetAccouct
    /// takes a WPF Window, so Mono cannot load it: the order the window submits is run here.
    /// </summary>
    public class MitaVikTests
    {
        /// <summary>
        /// Builds a fixed US receiver with the given tel and mobile values, and wraps the products
        /// in a read-only collection as LogisticsOrder2 expects.
        /// </summary>
        static LogisticsOrder2 Order(string tel, string mobile, params LogisticsProduct2[] products)
        {
            return new LogisticsOrder2
            {
                Number = "A1",
                Receiver = new LogisticsReceiver { Name = "Ann", Street = "1 Main St", City = "Austin", Province = "TX", Postcode = "73301", Tel = tel, Mobile = mobile, Country = new Country2("US", "美国", "United States") },
                OldLogistics = new LogisticsResult2("LX1", "ePacket"),
                Products = new ReadOnlyCollection<LogisticsProduct2>(products),
            };
        }

        [Fact]
        public void Order_MergesLinesOfOneSkuAndFallsBackBetweenPhones()
        {
            // Three product lines, two of them for SKU A1.
            var order = new JOrder(Order("123", "13800000000",
                new LogisticsProduct2 { SkuCode = "A1", Quantity = 2 },
                new LogisticsProduct2 { SkuCode = "B7", Quantity = 1 },
                new LogisticsProduct2 { SkuCode = "A1", Quantity = 3 }));

            // The A1 lines, 2 and 3, merge into one line of 5, and lines keep the order in which
            // their SKU first appeared.
            Assert.Equal(new[] { "A1:5", "B7:1" }, order.ProductList.Select(p => p.Sku + ":" + p.Quantity));
            // With both numbers given, both the phone and SMS fields are expected to take the
            // mobile number.
            Assert.Equal("13800000000", order.ReceiverPhone);
            Assert.Equal("13800000000", order.ReceiverSms);
            Assert.Equal("US", order.ReceiverCountry);
            Assert.Equal(JRegType.投保, order.Insuraned);
        }

        [Fact]
        public void Order_ReportsTheChannelAndEveryMissingReceiverField()
        {
            // Both phones are null, the city is cleared, and the channel's second value is a
            // single space.
            var order = new JOrder(Order(null, null, new LogisticsProduct2 { SkuCode = "A1", Quantity = 1 }))
            {
                Model = new JType("美国专线", " "),
                ReceiverCity = "",
            };

            // Error joins one message per invalid field with newlines, in a fixed order. The four
            // messages match the blank channel value, the empty city and the two empty phone
            // fields, so a single-space value counts as missing.
            Assert.Equal(string.Join(Environment.NewLine, "运输渠道名称不能为空", "收件城市不能为空", "收件电话不能为空", "收件手机不能为空"), order.Error);

            order.Model = new JType("美国专线", "USZX");
            order.ReceiverCity = "Austin";
            order.ReceiverPhone = order.ReceiverSms = "5550100";
            // Once every field is filled, Error is the empty string, not null.
            Assert.Equal(string.Empty, order.Error);
        }

        [Fact]
        public void Order_WithNoChannelChosenReportsTheChannel()
        {
            // Without any Model assigned, the channel message is the only one reported.
            var order = new JOrder(Order("5550100", "5550100", new LogisticsProduct2 { SkuCode = "A1", Quantity = 1 }));

            Assert.Equal("运输渠道名称不能为空", order.Error);
        }
    }
}
