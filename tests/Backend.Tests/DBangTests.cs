using JSON.GTA.Logistics;
using JSON.GTA.Logistics.DBang;
using System;
using System.ComponentModel;
using Xunit;

namespace Backend.Tests
{
    /// <summary>
    /// 022 DBang. Its query and submit start with Helper.ValidationLogin, whose body names the login
    /// window, so Mono (no WPF) cannot compile them; the declaration rules that gate a submit are
    /// run here.
    /// </summary>
    public class DBangTests
    {
        [Fact]
        public void Product_NeedsAnEnglishNameAWeightAndACount()
        {
            var product = new OrderProduct(new LogisticsProduct2 { TradeNameEn = " ", TradeNameCn = "杯", SkuCode = "A&1", DeclareWeight = 0, Quantity = 0 });

            Assert.Equal("A 1", product.StoreCode);
            Assert.Equal(string.Join(Environment.NewLine, "不能为空", "不能为空", "产品数量必须大于0"), product.Error);
        }

        [Fact]
        public void Order_WithACountryNotInTheListIsBuiltAndAsksForTheCountry()
        {
            var source = new LogisticsOrder2
            {
                Number = "ORDER-1",
                Receiver = new LogisticsReceiver { Name = "Arben", Street = "Rruga 1", City = "Pristina", Country = new Country2("XK", "科索沃", "Kosovo") },
                OldLogistics = new LogisticsResult2("RR1CN", "ePacket"),
            };
            // DBangOrder is internal; the dialog's grid sees it through IDataErrorInfo.
            var type = typeof(OrderProduct).Assembly.GetType("JSON.GTA.Logistics.DBang.DBangOrder");
            var row = (IDataErrorInfo)Activator.CreateInstance(type, source);

            Assert.Equal("不能为空", row["Country"]);
        }
    }
}
