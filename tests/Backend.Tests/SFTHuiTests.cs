/*
 * Tests the carrier create dialog's view model. Submit checks the order and sender first, then
 * posts a signed SOAP request over https. Each test gets a new HttpsTunnel that records the
 * request and replies with the carrier answer the test sets. The account and print-size settings
 * are captured when the class is built, so Dispose can restore them after a test saves its own.
 * The failing case shows that validation stops any request. The passing case decodes the posted
 * data, recomputes its signature and checks that the carrier's mail number reaches the source
 * order.
 */
using JSON.GTA;
using JSON.GTA.API.Contract;
using JSON.GTA.Logistics;
using JSON.GTA.Logistics.SFTHui;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Net;
using System.Security;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml.Linq;
using Xunit;

namespace Backend.Tests
{
    /// <summary>
    /// 041 SFTHui: create and labels are dialogs, and the carrier is reached only over https
    /// (Helper.Create). The create dialog's view model submits here through HttpsTunnel,
    /// which answers as the carrier.
    /// </summary>
    [Collection("DefaultWebProxy")]
    public class SFTHuiTests : IDisposable
    {
        /// <summary>
        /// Dispose deletes this print-size file when no saved copy existed before the test.
        /// </summary>
        static readonly string PrintSizeFile = Path.Combine(AppUtility.ExecPath, "Logistics", "Config", "SFCRuServerConfig.config");

        /// <summary>
        /// A new tunnel per test instance, so RequestLines and Body hold only this test's traffic.
        /// </summary>
        readonly HttpsTunnel _tunnel = new HttpsTunnel();
        /// <summary>
        /// Read in the constructor before any test saves an account; null means there was no
        /// account file, so Dispose deletes the one the test wrote.
        /// </summary>
        readonly string[] _savedAccount = LogisticsClientHelper.Read(LogisticsCompany.SFExpress);
        readonly string[] _savedPrintSize = Helper.Read("SFCRuServerConfig");

        /// <summary>
        /// Returns the text of one element from the recorded request body, or "" when nothing
        /// matches. The pattern only finds elements written with an empty xmlns attribute, and the
        /// lazy group stops at the first closing tag.
        /// </summary>
        string Sent(string field)
        {
            return Regex.Match(_tunnel.Body, "<" + field + " xmlns=\"\">(.*?)</" + field + ">").Groups[1].Value;
        }

        /// <summary>
        /// The tunnel is disposed before the settings are restored, so nothing is recorded while
        /// the files change.
        /// </summary>
        public void Dispose()
        {
            _tunnel.Dispose();
            // The account file is named "Client" plus the company's integer enum value, under
            // SettingPath.
            if (_savedAccount == null)
                File.Delete(Path.Combine(LogisticsHelper.SettingPath, "Client" + (int)LogisticsCompany.SFExpress + ".txt"));
            else
                LogisticsClientHelper.Save(LogisticsCompany.SFExpress, _savedAccount);
            if (_savedPrintSize == null)
                File.Delete(PrintSizeFile);
            else
                Helper.Save("SFCRuServerConfig", _savedPrintSize);
        }

        /// <summary>
        /// One receiver in Russia and one product. The number SO-1 must match reference_no1 in the
        /// request and orderid in the canned answer.
        /// </summary>
        static ReadOnlyCollection<LogisticsOrder2> Orders()
        {
            return new ReadOnlyCollection<LogisticsOrder2>(new[]
            {
                new LogisticsOrder2
                {
                    Number = "SO-1",
                    Receiver = new LogisticsReceiver { Name = "Ivan", Street = "Lenina 1", City = "Moscow", Country = new Country2("RU", "俄罗斯", "Russia") },
                    Products = new ReadOnlyCollection<LogisticsProduct2>(new[] { new LogisticsProduct2 { TradeNameEn = "Cup", Quantity = 1, DeclareValue = 3 } }),
                },
            });
        }

        [Fact]
        public void Submit_RecordsTheOrderAndSenderErrorsWithoutSending()
        {
            var model = new ViewModels(Orders(), ShopType.AliExpress);
            // The express type is left unset and the post code is cleared, so both errors below
            // fire.
            model.Sender.SendPostCode = null;
            var order = model.Orders[0];

            Assert.False(model.Submit(order));

            // Errors are joined with newlines, with the express type error first and the sender
            // post code error second.
            Assert.Equal(string.Join(Environment.NewLine, "请选择快递类型", "发件人邮编不能为空"), order.ErrorMessage);
            // No request reached the tunnel, so validation finishes before any network call.
            Assert.Empty(_tunnel.RequestLines);
        }

        [Fact]
        public void Submit_PostsTheSignedOrderAndKeepsTheCarriersMailNumber()
        {
            // Customer code and check word. The check word is appended to the XML before it is
            // hashed below.
            LogisticsClientHelper.Save(LogisticsCompany.SFExpress, "CUST-1", "CHECK-1", "");
            // The inner response is XML-escaped inside the SOAP return element, so the model must
            // unescape it before it reads mailNo.
            _tunnel.Answer = "<soap:Envelope xmlns:soap=\"http://schemas.xmlsoap.org/soap/envelope/\"><soap:Body><ns2:sfexpressServiceResponse xmlns:ns2=\"http://impl.server.order.services.wbs.osms.sf.com/\"><return>"
                + SecurityElement.Escape("<Response service=\"OrderService\"><Head>OK</Head><Body><OrderResponse orderid=\"SO-1\"><mailNo>SF1001</mailNo></OrderResponse></Body></Response>")
                + "</return></ns2:sfexpressServiceResponse></soap:Body></soap:Envelope>";
            var model = new ViewModels(Orders(), ShopType.AliExpress);
            model.Sender.SendPostCode = "518000";
            var order = model.Orders[0];
            order.ExpressType = ExpressType.国际特惠_包裹;

            Assert.True(model.Submit(order));

            // The first recorded line is the CONNECT to port 443, showing the call went out as
            // https through the tunnel.
            Assert.Equal("CONNECT osms.sf-express.com:443 HTTP/1.1", _tunnel.RequestLines[0]);
            // The data element is base64 of UTF-8 XML; decoding it gives back the exact text that
            // was signed.
            string xml = Encoding.UTF8.GetString(Convert.FromBase64String(Sent("data")));
            var sent = XElement.Parse(xml).Element("Body").Element("Order");
            Assert.Equal(new[] { "SO-1", ((int)ExpressType.国际特惠_包裹).ToString() }, new[] { (string)sent.Attribute("reference_no1"), (string)sent.Attribute("express_type") });
            Assert.Equal("CUST-1", Sent("customerCode"));
            // The signature is MD5 over the XML plus "CHECK-1", written as 32 lowercase hex
            // characters. That hex string is then base64-encoded into 44 characters.
            string md5 = string.Concat(MD5.Create().ComputeHash(Encoding.UTF8.GetBytes(xml + "CHECK-1")).Select(b => b.ToString("x2")));
            Assert.Equal(Convert.ToBase64String(Encoding.UTF8.GetBytes(md5)), Sent("validateStr"));
            Assert.True(order.IsSubmitted);
            // The mailNo from the answer becomes the tracking number of the source order's
            // NewLogistics.
            Assert.Equal("SF1001", order.Source.NewLogistics.TrackingNumber);
        }
    }
}
