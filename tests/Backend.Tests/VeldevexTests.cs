using JSON.GTA.Logistics;
using JSON.GTA.Logistics.Veldevex;
using System;
using Xunit;

namespace Backend.Tests
{
    /// <summary>
    /// 039 Veldevex holds the create dialog's code-behind, its customs line and Helper. The carrier
    /// calls go through Helper.Create, which sets a BasicHttpMessageSecurity whose constructor Mono
    /// keeps internal, so the customs line the create dialog submits with is run here.
    /// </summary>
    public class VeldevexTests
    {
        [Fact]
        public void CustomsLine_NeedsEnglishNameQuantityAndPrice()
        {
            var product = new OrderProduct(new LogisticsProduct2 { SkuCode = "S1", TradeNameEn = " ", Quantity = 0 });

            Assert.Equal(string.Join(Environment.NewLine, "产品英文品名不能为空！", "产品数量不能小于1", "产品单价不能小于0"), product.Error);

            product.EnName = "Cup";
            product.Count = 1;
            product.Amount = 2.5;
            Assert.Equal(string.Empty, product.Error);
        }
    }
}
