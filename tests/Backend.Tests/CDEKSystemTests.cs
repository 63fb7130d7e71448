using JSON.GTA.API.Contract;
using JSON.GTA.Entity;
using JSON.GTA.Logistics;
using JSON.GTA.Logistics.CDEKSystem;
using System.Collections.ObjectModel;
using Xunit;

namespace Backend.Tests
{
    /// <summary>
    /// 021 CDEKSystem. Create and labels open windows (the label PDF is saved through a WPF file
    /// dialog), so Mono cannot run them; the declared values the create window sends are run here.
    /// </summary>
    public class CDEKSystemTests
    {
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
