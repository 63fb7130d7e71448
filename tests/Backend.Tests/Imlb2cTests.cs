using JSON.GTA.API.Contract;
using JSON.GTA.Logistics;
using JSON.GTA.Logistics.Imlb2c;
using System;
using System.IO;
using Xunit;

namespace Backend.Tests
{
    /// <summary>
    /// 033 Imlb2c (eccang OMS): the tracking query asks getOrderByCode with the carrier's order code
    /// (PostAccountId), signed with the account LoginWindow saves under the plug-in's company as
    /// [token, key], at the endpoint of that company.
    /// </summary>
    [Collection("DefaultWebProxy")]
    public class Imlb2cTests : IDisposable
    {
        readonly EccangCarrierServer _server = new EccangCarrierServer();

        public Imlb2cTests()
        {
            LogisticsClientHelper.Save(LogisticsCompany.UPS正业, "TOKEN-1", "KEY-1");
        }

        public void Dispose()
        {
            _server.Dispose();
            File.Delete(Path.Combine(LogisticsHelper.SettingPath, "Client" + (int)LogisticsCompany.UPS正业 + ".txt"));
        }

        [Fact]
        public void Query_AsksTheOrderByItsCode_AndReadsTrackingNumberAndCode()
        {
            _server.Answer = c => EccangCarrierServer.Reply("{\"ask\":\"Success\",\"data\":{\"order_code\":\"OC-1\",\"tracking_no\":\"IM001\"}}");
            var plugin = new Imlb2cLogistics(LogisticsCompany.UPS正业);
            // The host registers the other carriers of this system too; each plug-in keeps its own.
            new Imlb2cLogistics(LogisticsCompany.通达空运);

            var result = plugin.QueryLogisticsInfo(new LogisticsPackage { PostAccountId = "OC-1", PackageCode = "REF-1" }, ShopType.Wish);

            var call = _server.Single;
            Assert.Equal("http://api.imlb2c.cn/default/svc/web-service", call.Url);
            Assert.Equal("getOrderByCode", call["service"]);
            Assert.Equal("{\"orderCode\":\"OC-1\"}", call["paramsJson"]);
            Assert.Equal("TOKEN-1", call["appToken"]);
            Assert.Equal("KEY-1", call["appKey"]);
            Assert.Equal("IM001", result.TrackingNumber);
            Assert.Equal("OC-1", result.PostAccountId);
        }
    }
}
