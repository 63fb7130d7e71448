/*
 * Tests for the Hualei submit request. Each test builds a HualeiSystemOrder from a LogisticsOrder2
 * and parses the JSON that Helper.GetRequestString produces. The first test checks the saved
 * account ids, the channel id, the insurance, the weight summed over the product lines, and one
 * invoice line per product. The second test shows that the order's own weight is used when no line
 * has one. Dispose deletes the ChukouyiEU client file; File.Delete does not throw when the file is
 * absent, as in the second test.
 */
using JSON.GTA.API.Contract;
using JSON.GTA.Logistics;
using JSON.GTA.Logistics.HualeiSystem;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.ObjectModel;
using System.IO;
using Xunit;

namespace Backend.Tests
{
    /// <summary>
    /// 008 HualeiSystem: one plug-in for the carriers on a Hualei system, registered per company.
    /// Create, labels and login are dialogs; the request the submit posts is built here.
    /// </summary>
    public class HualeiSystemTests : IDisposable
    {
        public void Dispose()
        {
            File.Delete(Path.Combine(LogisticsHelper.SettingPath, "Client" + (int)LogisticsCompany.ChukouyiEU + ".txt"));
        }

        /// <summary>
        /// Every order has the same receiver and an order weight of 0.8; only the products differ
        /// from test to test.
        /// </summary>
        static LogisticsOrder2 Source(params LogisticsProduct2[] products)
        {
            return new LogisticsOrder2
            {
                Number = "ORDER-1",
                Receiver = new LogisticsReceiver { Name = "John", Street = "Main St 1", City = "Austin", Province = "TX", Postcode = "73301", Mobile = "555", Country = new Country2("US", "美国", "United States") },
                OldLogistics = new LogisticsResult2(null, "ePacket"),
                DeclareWeight = 0.8,
                TradeNameCN = "杯子",
                Products = new ReadOnlyCollection<LogisticsProduct2>(products),
            };
        }

        [Fact]
        public void SubmitRequest_CarriesTheAccountChannelAndOneLinePerProduct()
        {
            new HualeiSystemLogistics(LogisticsCompany.ChukouyiEU);
            // The values are saved in the order UID, CID, user, pwd. The first becomes
            // customer_userid and the second customer_id.
            LogisticsClientHelper.Save(LogisticsCompany.ChukouyiEU, "UID", "CID", "user", "pwd");
            var order = new HualeiSystemOrder(Source(
                new LogisticsProduct2 { TradeNameEn = "Cup", TradeNameCn = "杯子", SkuCode = "S1", SkuProperties = "颜色:红", Quantity = 2, DeclareValue = 2.5, DeclareWeight = 0.2 },
                new LogisticsProduct2 { TradeNameEn = "Plate", TradeNameCn = "盘子", SkuCode = "S2", Quantity = 1, DeclareValue = 4, DeclareWeight = 0.3 }), ShopType.Ali);
            order.Channel = new HualeiSystemChannel { Id = "P7", Name = "ePacket" };
            order.OrderInsurance = 5;

            var json = JObject.Parse(Helper.GetRequestString(order));

            Assert.Equal("CID", (string)json["customer_id"]);
            Assert.Equal("UID", (string)json["customer_userid"]);
            Assert.Equal("P7", (string)json["product_id"]);
            Assert.Equal("ORDER-1", (string)json["order_customerinvoicecode"]);
            Assert.Equal("US", (string)json["country"]);
            Assert.Equal(5.0, (double)json["order_insurance"]);
            // The weight is the sum of the lines' DeclareWeight, not multiplied by quantity: 0.2 +
            // 0.3 = 0.5, where counting quantity would give 0.7.
            Assert.Equal(0.5, (double)json["weight"], 6);
            var lines = (JArray)json["orderInvoiceParam"];
            Assert.Equal(2, lines.Count);
            // invoice_amount is quantity times declared value: 2 × 2.5 = 5.0.
            Assert.Equal(5.0, (double)lines[0]["invoice_amount"]);
            // sku carries the Chinese trade name, while sku_code joins SkuProperties, a space and
            // SkuCode.
            Assert.Equal("杯子", (string)lines[0]["sku"]);
            Assert.Equal("颜色:红 S1", (string)lines[0]["sku_code"]);
        }

        [Fact]
        public void SubmitRequest_WithoutLineWeightsSendsTheOrderWeight()
        {
            // This test saves no account, so only the channel and product fields are checked.
            var order = new HualeiSystemOrder(Source(new LogisticsProduct2 { TradeNameEn = "Cup", Quantity = 1 }), ShopType.Ali);
            order.Channel = new HualeiSystemChannel { Id = "P7", Name = "ePacket" };

            var json = JObject.Parse(Helper.GetRequestString(order));

            // With no line weights, the order's DeclareWeight of 0.8 is sent instead. A line with
            // no declared value sends 0.
            Assert.Equal(0.8, (double)json["weight"], 6);
            Assert.Equal(0.0, (double)json["orderInvoiceParam"][0]["invoice_amount"]);
        }
    }
}
