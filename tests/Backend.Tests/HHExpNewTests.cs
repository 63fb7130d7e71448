/*
 * Tests for the HHExpNew plug-in's tracking query, run against EccangCarrierServer, which records
 * each call and returns whatever the test's Answer builds. The constructor saves a token and key
 * under the plug-in's company before each test, and Dispose stops the server and deletes that
 * saved client file. The first test checks the request fields and how shipping_method_no is read
 * back. The second test checks the exception text for both failure shapes. Being in the
 * "DefaultWebProxy" collection, these tests run one at a time with the other classes that swap the
 * process-wide proxy.
 */
using JSON.GTA.API.Contract;
using JSON.GTA.Logistics;
using JSON.GTA.Logistics.HHExpNew;
using System;
using System.IO;
using Xunit;

namespace Backend.Tests
{
    /// <summary>
    /// 031 HHExpNew (eccang TMS): the tracking query asks getOrder with the package code, signed
    /// with the account LoginWindow saves under the plug-in's company as [token, key].
    /// </summary>
    [Collection("DefaultWebProxy")]
    public class HHExpNewTests : IDisposable
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so every test gets its own server and a
        /// freshly saved account.
        /// </summary>
        readonly EccangCarrierServer _server = new EccangCarrierServer();

        public HHExpNewTests()
        {
            LogisticsClientHelper.Save(new HHExpNewLogistics().Company, "TOKEN-1", "KEY-1");
        }

        public void Dispose()
        {
            _server.Dispose();
            // The file name is built from the company's number, so each test leaves no account
            // behind for the next test or for other classes.
            File.Delete(Path.Combine(LogisticsHelper.SettingPath, "Client" + (int)LogisticsCompany.HHExpNew + ".txt"));
        }

        [Fact]
        public void Query_AsksTheOrderByReference_WithTokenAndKeyInTheirPlaces()
        {
            // On success the tracking number comes from data.shipping_method_no, which is why the
            // result is expected to carry "HH001".
            _server.Answer = c => EccangCarrierServer.Reply("{\"ask\":\"Success\",\"data\":{\"shipping_method_no\":\"HH001\"}}");

            var result = new HHExpNewLogistics().QueryLogisticsInfo(new LogisticsPackage { PackageCode = "REF-1" }, ShopType.Wish);

            var call = _server.Single;
            Assert.Equal("http://203.0.113.10/default/svc/web-service", call.Url);
            Assert.Equal("getOrder", call["service"]);
            // The package code travels only inside the paramsJson string, as the single field
            // reference_no.
            Assert.Equal("{\"reference_no\":\"REF-1\"}", call["paramsJson"]);
            Assert.Equal("TOKEN-1", call["appToken"]);
            Assert.Equal("KEY-1", call["appKey"]);
            Assert.Equal("HH001", result.TrackingNumber);
        }

        [Fact]
        public void Query_RaisesTheCarrierError_OrTheTopLevelCodeWhenThereIsNoErrorObject()
        {
            // When the reply has an Error object, the message is built from its errCode and
            // errMessage.
            _server.Answer = c => EccangCarrierServer.Reply("{\"ask\":\"Failure\",\"Error\":{\"errCode\":\"10001\",\"errMessage\":\"订单不存在\"}}");
            // Assert.Throws<Exception> matches the exact type, so the query must raise a plain
            // Exception and not a subclass.
            var ex = Assert.Throws<Exception>(() => new HHExpNewLogistics().QueryLogisticsInfo(new LogisticsPackage { PackageCode = "REF-2" }, ShopType.Wish));
            Assert.Equal("code:10001,message:订单不存在", ex.Message);

            // With no Error object, the code and message come from the top-level err_code and
            // message instead, in the same "code:…,message:…" form.
            _server.Answer = c => EccangCarrierServer.Reply("{\"ask\":\"Failure\",\"err_code\":\"500\",\"message\":\"系统繁忙\"}");
            ex = Assert.Throws<Exception>(() => new HHExpNewLogistics().QueryLogisticsInfo(new LogisticsPackage { PackageCode = "REF-3" }, ShopType.Wish));
            Assert.Equal("code:500,message:系统繁忙", ex.Message);
        }
    }
}
