using JSON.GTA;
using JSON.GTA.Logistics;
using JSON.GTA.Logistics.GaldeTra;
using JSON.GTA.Logistics.GaldeTra.Entity;
using Newtonsoft.Json.Linq;
using System;
using System.IO;
using Xunit;

namespace Backend.Tests
{
    /// <summary>
    /// 052 GaldeTra. The plug-in class implements ILogistics4, whose SetAccouct takes a WPF Window,
    /// so Mono cannot load it. Its query and submit both call the carrier over https: the query is
    /// run here through HttpsTunnel, with the token Common reads for the plug-in's company.
    /// </summary>
    [Collection("DefaultWebProxy")]
    public class GaldeTraTests : IDisposable
    {
        static readonly string CountryList = Path.Combine(AppUtility.ExecPath, "Logistics", "Flytexpress", "CountryList.xml");

        readonly HttpsTunnel _tunnel = new HttpsTunnel();
        readonly string[] _saved = LogisticsClientHelper.Read(LogisticsCompany.XMGJ);
        readonly bool _copiedCountryList;

        public GaldeTraTests()
        {
            // Common reads the account and the country list shipped with the plug-in once, on
            // first use.
            LogisticsClientHelper.Save(LogisticsCompany.XMGJ, "", "", "TOKEN-9");
            if (!File.Exists(CountryList))
            {
                Directory.CreateDirectory(Path.GetDirectoryName(CountryList));
                File.Copy(Path.Combine(Path.GetDirectoryName(typeof(QueryTrackNumber).Assembly.Location), "Logistics", "Flytexpress", "CountryList.xml"), CountryList);
                _copiedCountryList = true;
            }
        }

        public void Dispose()
        {
            _tunnel.Dispose();
            if (_saved == null)
                File.Delete(Path.Combine(LogisticsHelper.SettingPath, "Client" + (int)LogisticsCompany.XMGJ + ".txt"));
            else
                LogisticsClientHelper.Save(LogisticsCompany.XMGJ, _saved);
            if (_copiedCountryList)
                File.Delete(CountryList);
        }

        [Fact]
        public void TrackingQuery_SendsTheTokenAndPackageAndJoinsTheCarriersNumbers()
        {
            _tunnel.Answer = "{\"Status\":\"success\",\"Result\":[{\"TrackingNo\":\"LX1\",\"OrderID\":\"SO-1\"}]}";
            string value;

            Assert.True(QueryTrackNumber.GetTrackNumber("P-1", out value));

            Assert.Equal("LX1,SO-1", value);
            Assert.Equal(new[] { "CONNECT ishipper.harpost.com:443 HTTP/1.1", "POST /ishipper/openapi/user/1.2/getOrderTrackingNo HTTP/1.1" }, _tunnel.RequestLines);
            var body = JObject.Parse(_tunnel.Body);
            Assert.Equal("TOKEN-9", (string)body["AccessToken"]);
            Assert.Equal("P-1", (string)body["OrdersList"][0]["ThirdPartyCode"]);
        }

        [Fact]
        public void Product_NeedsNamesAPositiveCountAndPriceAndASku()
        {
            var product = new XPOrderProduct(new LogisticsProduct2 { TradeNameEn = "Cup", TradeNameCn = " ", SkuCode = "A1", Quantity = 0 });

            Assert.Equal(0, product.UnitPrice);
            Assert.Equal(string.Join(Environment.NewLine, "中文品名不能为空", "数量必须大于0并且小于1000000", "单价必须大于零"), product.Error);
        }
    }
}
