using JSON.GTA;
using JSON.GTA.API.Contract;
using JSON.GTA.Entity;
using JSON.GTA.Logistics;
using JSON.GTA.Logistics.CDEKSystem;
using System;
using System.Collections.ObjectModel;
using System.IO;
using Xunit;

namespace Backend.Tests
{
    /// <summary>
    /// 021 CDEKSystem. Create and labels open windows (the label PDF is saved through a WPF file
    /// dialog), so Mono cannot run them; the franchise the plug-in is created for, the post-area
    /// file the create window loads and the declared values it sends are run here.
    /// </summary>
    public class CDEKSystemTests
    {
        [Fact]
        public void Plugin_IsCreatedForTheFranchiseOfItsCompanyAndJoin()
        {
            var old = Helper.Company;
            try
            {
                var plugin = new CDEKSystemLogistics(LogisticsCompany.CDEKSystem, "ZJHZ");

                Assert.Equal(LogisticsCompany.CDEKSystem, plugin.Company);
                Assert.Equal(CDEKBusinessCompany.CDEKSystemZJHZ, Helper.Company);
                // The login window accepts only this franchise's key as the account's third field.
                Assert.Equal(Helper.GetCDEKBusiness().Key, DisplayHelper.GetDisplayDescription(Helper.Company));

                var ex = Assert.Throws<Exception>(() => new CDEKSystemLogistics(LogisticsCompany.CDEK_HaiWai, "ZJHZ"));
                Assert.Equal("未能找到对应的CDEK加盟商,请联系交易助手客服", ex.Message);
            }
            finally
            {
                Helper.Company = old;
            }
        }

        [Fact]
        public void CreateWindow_LoadsTheShippedPostAreaFile()
        {
            Assert.True(File.Exists(Helper.GetPostAreaExcel()));

            // Reads four sheets (areas 1-4); a file with fewer would throw here.
            Helper.GetRusCitiesPostcode();
        }

        [Fact]
        public void Product_IsDeclaredAtTheFranchiseRateAndInGrams()
        {
            var old = Helper.Company;
            Helper.Company = CDEKBusinessCompany.CDEKSystemZJHZ;
            try
            {
                var order = new CDEKSystemOrders(new LogisticsOrder2
                {
                    Number = "A1",
                    CurrentShop = new OnlineShop { ShopType = ShopType.Ali },
                    Receiver = new LogisticsReceiver { Name = "Ivan", Mobile = "79001234567", Postcode = "101000", Street = "Lenina 1", Country = new Country2("RU", "俄罗斯", "Russia") },
                    Products = new ReadOnlyCollection<LogisticsProduct2>(new[] { new LogisticsProduct2 { TradeNameEn = "Cup", SkuCode = "S1", Quantity = 1, DeclareValue = 2, DeclareWeight = 0.25 } }),
                });

                Assert.Equal(7.0, order.ContainProduct[0].Amount, 6);
                Assert.Equal(250.0, order.ContainProduct[0].Weight, 6);
                Assert.Equal("", order.Error);
            }
            finally
            {
                Helper.Company = old;
            }
        }
    }
}
