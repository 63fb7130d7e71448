using JSON.GTA;
using JSON.GTA.Logistics;
using JSON.GTA.Logistics.DBang;
using System;
using System.IO;
using Xunit;

namespace Backend.Tests
{
    /// <summary>
    /// 022 DBang. Its query and submit start with Helper.ValidationLogin, whose body names the login
    /// window, so Mono (no WPF) cannot compile them; the carrier the plug-in is registered under
    /// (endpoint, account, sender file) and the declaration rules that gate a submit are run here.
    /// </summary>
    public class DBangTests : IDisposable
    {
        public void Dispose()
        {
            File.Delete(Path.Combine(LogisticsHelper.SettingPath, "Client" + (int)LogisticsCompany.MYID + ".txt"));
        }

        [Fact]
        public void Plugin_UsesTheServerAccountAndSenderOfTheCompanyItIsRegisteredUnder()
        {
            LogisticsClientHelper.Save(LogisticsCompany.MYID, "NAME-1", "CODE-1");

            var plugin = new DBangLogistics(LogisticsCompany.MYID);

            Assert.Equal(LogisticsCompany.MYID, plugin.Company);
            Assert.Equal(new[] { "NAME-1", "CODE-1" }, Helper.GetCusPas());
            Assert.Equal("http://203.0.113.10/default/svc/web-service", Helper.CreadOrderUri());
            Assert.Equal(Path.Combine(AppUtility.DataPath, "IMLPacketSendAddress.xml"), Helper.GetSendFileName());

            new DBangLogistics(LogisticsCompany.DBang);
            Assert.Null(Helper.GetCusPas());
            Assert.Equal("https://cbs.deppon.com/default/svc/web-service", Helper.CreadOrderUri());
            Assert.Equal(Path.Combine(AppUtility.DataPath, "DBangSendAddress.xml"), Helper.GetSendFileName());
        }

        [Fact]
        public void Product_NeedsAnEnglishNameAWeightAndACount()
        {
            var product = new OrderProduct(new LogisticsProduct2 { TradeNameEn = " ", TradeNameCn = "杯", SkuCode = "A&1", DeclareWeight = 0, Quantity = 0 });

            Assert.Equal("A 1", product.StoreCode);
            Assert.Equal(string.Join(Environment.NewLine, "不能为空", "不能为空", "产品数量必须大于0"), product.Error);
        }
    }
}
