using JSON.GTA.Logistics;
using JSON.GTA.Logistics.OneWorld;
using System;
using System.IO;
using Xunit;

namespace Backend.Tests
{
    /// <summary>
    /// 038 OneWorld. Its carrier is reached only over https (live or sandbox address), which the
    /// default-proxy listener cannot answer, and its jobs run in windows; the account header every
    /// request carries and the customs line the create job validates are run here.
    /// </summary>
    public class OneWorldTests
    {
        static string AccountFile
        {
            get { return Path.Combine(LogisticsHelper.SettingPath, string.Format("Client{0}.txt", (int)LogisticsCompany.OneWorld)); }
        }

        [Fact]
        public void Authorization_CarriesTheAccountTheLoginWindowSaves()
        {
            try
            {
                LogisticsClientHelper.Save(LogisticsCompany.OneWorld, "CUS1", "KEY1", "EORI1");
                var parts = Helper.GetAuthorization().Split(';');

                Assert.Equal("Hc-OweDeveloper CUS1", parts[0]);
                Assert.Equal("KEY1", parts[1]);
                Assert.True(long.Parse(parts[2]) > 0);

                LogisticsClientHelper.Save(LogisticsCompany.OneWorld, " ", "KEY1", "");
                Assert.Null(Helper.GetAccount());
            }
            finally
            {
                File.Delete(AccountFile);
            }
        }

        [Fact]
        public void CustomsLine_NeedsEnglishNamePriceAndQuantity()
        {
            var product = new OrderProduct(new LogisticsProduct2 { SkuCode = "S1", ProductId = "P1", Quantity = 0 });

            Assert.Equal(0.3, product.DeclareWeight);
            Assert.Equal("USD", product.Unit);
            Assert.Equal("https://www.aliexpress.com/item/S1/P1.html", product.ProductUrl);
            Assert.Equal(3, product.Error.Split('、').Length);

            product.DeclareNameEn = "Cup";
            product.DeclarePrice = 2.5;
            product.DeclareQuantity = 1;
            Assert.Null(product.Error);
        }
    }
}
