using JSON.GTA.Logistics;
using JSON.GTA.Logistics.DBang;
using System;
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
    }
}
