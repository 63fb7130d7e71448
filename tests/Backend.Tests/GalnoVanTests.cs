using JSON.GTA.Logistics;
using JSON.GTA.Logistics.GalnoVan;
using System;
using Xunit;

namespace Backend.Tests
{
    /// <summary>
    /// 046 GalnoVan. The tracking query shows a message box in its body, and the create job's view
    /// model holds its window, so Mono (no WPF) cannot compile or load them; the address both jobs
    /// post to and the customs line the create job checks are run here. No test reaches the
    /// carrier, and none turns the sandbox (a fixed address) on.
    /// </summary>
    public class GalnoVanTests
    {
        [Fact]
        public void Address_IsThatOfTheRegisteredCompany()
        {
            new GalnoVanLogistics(LogisticsCompany.俄罗斯邮政).Dispose();
            Assert.Equal("http://tfs906wms.com:9090/api/service/wmc/", Helper.Create());

            new GalnoVanLogistics(LogisticsCompany.西邮寄).Dispose();
            Assert.Equal("http://openapi.4pis.com/api/service/wmc/", Helper.Create());

            new GalnoVanLogistics(LogisticsCompany.SUD).Dispose();
            Assert.Throws<Exception>(() => Helper.Create());
        }

        [Fact]
        public void CustomsLine_NeedsPickNameCountAmountAndRecordItem()
        {
            var product = new OrderProduct(new LogisticsProduct2 { TradeNameEn = "Cup", Quantity = 0, DeclareValue = 0.01 });

            Assert.Equal(4, product.Error.Split(new[] { Environment.NewLine }, StringSplitOptions.None).Length);

            product.DiPickName = "C-1";
            product.Count = 1;
            product.Amount = 3;
            product.RecordItem = "12345";
            Assert.Equal("", product.Error);

            product.RecordItem = "0050";
            Assert.Equal("格式错误", product.Error);
        }
    }
}
