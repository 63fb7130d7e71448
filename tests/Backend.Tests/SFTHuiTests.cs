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
using System.Net.Security;
using System.Net.Sockets;
using System.Security;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Xml.Linq;
using Xunit;

namespace Backend.Tests
{
    /// <summary>
    /// 041 SFTHui: create and labels are dialogs, and the carrier is reached only over https
    /// (Helper.Create). The create dialog's view model submits here through a proxy on 127.0.0.1
    /// that opens the https tunnel itself with a self-signed test certificate and answers as the carrier.
    /// </summary>
    [Collection("DefaultWebProxy")]
    public class SFTHuiTests : IDisposable
    {
        static readonly string PrintSizeFile = Path.Combine(AppUtility.ExecPath, "Logistics", "Config", "SFCRuServerConfig.config");

        readonly TcpListener _proxy = new TcpListener(IPAddress.Loopback, 0);
        readonly IWebProxy _oldProxy = WebRequest.DefaultWebProxy;
        readonly RemoteCertificateValidationCallback _oldValidation = ServicePointManager.ServerCertificateValidationCallback;
        readonly List<string> _requestLines = new List<string>();
        string _body, _answer;
        readonly string[] _savedAccount = LogisticsClientHelper.Read(LogisticsCompany.SFExpress);
        readonly string[] _savedPrintSize = Helper.Read("SFCRuServerConfig");

        public SFTHuiTests()
        {
            _proxy.Start();
            new Thread(Serve) { IsBackground = true }.Start();
            WebRequest.DefaultWebProxy = new WebProxy("http://127.0.0.1:" + ((IPEndPoint)_proxy.LocalEndpoint).Port);
            ServicePointManager.ServerCertificateValidationCallback = (sender, certificate, chain, errors) => true;
        }

        /// <summary>
        /// Self-signed certificate (CN=localhost, no password) that the tunnel presents in place of the carrier's.
        /// </summary>
        const string Certificate =
            "MIIGAQIBAzCCBccGCSqGSIb3DQEHAaCCBbgEggW0MIIFsDCCAq8GCSqGSIb3DQEHBqCCAqAwggKcAgEAMIIClQYJKoZIhvcNAQcBMBwGCiqGSIb3DQEMAQMw"
            + "DgQI+63E09/s64ACAggAgIICaCZkUqrZ/fSzf1Xw7iEhUkW31aRo1R23rwJ2qaXKFPiHeR9kwRUjkSlJgId1/81nu0u/LsD8E9KYaDT9UJRYnTdCVway2+u1"
            + "WpaKXBkVs/ts3YudpRuif6KnkEnUyYUp9kW8wC36IndyrtFYOtVEUkPBdWvWMOPClKZxmV43sp9yIGrDLMW0B1oilIEaorbF5oIKk03gLShqolG4WU96ua95"
            + "XpvK92MKIArP6EAdTY1Oz6AExWrvN0OFH1EYJA7AcVbaIVdMocdNhGb9V0ymzGxax/IuHigs9JcaHtZXAw82EDIFsTfy3jp33fI6vSG/L/h3DCVl/7QIOlKh"
            + "6Q8MY94on/Pb5AQ1UNaAiTuov+IgNtMaks6S4Wb5dXrA+0XB8Coa3Vejm744RXoT7ih1EZnP6cDO9EVdy7CnP02oblf2OZPzsZ5t1Uumo2W4o9biIyPjxbNw"
            + "J7qhYDwC7adO0NfatSyyQXyW0dKzgNQG2SMfXfvoriqFmigyypemSGdO30CvZdo7dPmdU1YZRDQIw11Ewiqo5U8ON8VSN87GzAtFaxPISXiEmmvpZ0hGL8zr"
            + "4rdRwAN1WWvqkj6fpq7BKbUCmodef/UUbZe6698HTAcxm8fYjOh6dQxs9OqnTE4RVUgYHGTWRoWgoTtzV/8hwPrmOBEkRSsKEU2vM/LSYQMTurWp5H0PNP8U"
            + "Hf4XJiy1RXh7Kupoz1LDoL2Wd0mccfZU2Pda9CE2LgElnqCikasoeIYTGdJPD8nOkmURVsh1jQUqXKNlUqhBC4Ljd/ogzaKS4XsE+Q0vbBlxT2hRp/PzPwBL"
            + "mfLFcowwggL5BgkqhkiG9w0BBwGgggLqBIIC5jCCAuIwggLeBgsqhkiG9w0BDAoBAqCCAqYwggKiMBwGCiqGSIb3DQEMAQMwDgQIIAxeRd6rl+sCAggABIIC"
            + "gGN0I2Oq36nqyHiLCUffGQP6P2pTJr3G8K36jt4DquaC2YcypjEnrk/bVPkWicWcR3hwgI1JMiGWKSgkRTjpI7oGD7THA0D8EcE5kELUz7eBpkYqVDJjbWIS"
            + "WT8mhQ7HF797HaiUkHQJcjCMYfZN9kIVze8GAXm20f2nzRGEQHDsi8NQpexoLGd1RjfY95PErBNUtwQzXeKh6Ks7a785ul/fgVOUyKU1C9ov0yCyMIWq4W95"
            + "AKNPuMAq3VOafkkSqJvg4KMIL5RbvzQHQvs7gh9ODksTwRsrZf7VvNW8SpE2EBBCpxQxTLgeYM9l8mkARagwN1kuZS/Y07HQxd7dE6hMTqBZmF2WwsbdRBTy"
            + "jWAR2CM1BQZD/9H4qrT8LDzFsb9eat1HmwvpKAhyrqIQ5soOdVE10Dymy68IxXw0HNH3A+xVZYsroYNd+qsOrANR8fSFnscQh/nJJHCs1WybuYYH8vxfMGm1"
            + "myfM7pDqPTFs3UyeMwglrik05t+5org2MUkc9DdbLnJ97KJRR4zS75gWFhZrP04mo2h21ywWDYFZDwa6LBk/+DEikGkqxhSi4jgjyFsOxA8I57S+ngcLhVno"
            + "JhqlK5LCoqSELinMKPPSAiTm3RQc7DyK0+3qdaZKf6Ygu5N1c+13kkSrfpj/Vrn8xFyuJMWoHQEkXPhQAww35Frr2h6lpZ+GpPwpSk7NiByMbZ4IiQ5+Yg3i"
            + "rw6sXY4etPqsiLAsaRHbv/85LDCsnNP5b590SvDXtUMvYJm5LTcgxicG3gul/gcwnohSCJtyFTIy7lsGocQJyGkFCLtgDhTvxFuZlaKcaYw9sTd9oXzta49o"
            + "qS+ZzAVhBv0+oy4xJTAjBgkqhkiG9w0BCRUxFgQU+o10y8ON2ypTGmA5liUbMzfw/VMwMTAhMAkGBSsOAwIaBQAEFP+1Gw4IKthPkOiMTD2BoLavF/g/BAgL"
            + "JiU7hO8dtAICCAA=";

        void Serve()
        {
            try
            {
                while (true)
                {
                    using (var client = _proxy.AcceptTcpClient())
                    {
                        string connect = ReadHead(client.GetStream());
                        lock (_requestLines) _requestLines.Add(connect.Split('\r')[0]);
                        Write(client.GetStream(), "HTTP/1.1 200 Connection established\r\n\r\n");
                        var tls = new SslStream(client.GetStream());
                        tls.AuthenticateAsServer(new X509Certificate2(Convert.FromBase64String(Certificate), ""));
                        string head = ReadHead(tls);
                        if (head.Contains("100-continue"))
                            Write(tls, "HTTP/1.1 100 Continue\r\n\r\n");
                        var body = new byte[int.Parse(Regex.Match(head, @"Content-Length: (\d+)").Groups[1].Value)];
                        for (int read = 0, n; read < body.Length; read += n)
                            if ((n = tls.Read(body, read, body.Length - read)) == 0)
                                throw new EndOfStreamException();
                        _body = Encoding.UTF8.GetString(body);
                        int length = Encoding.UTF8.GetByteCount(_answer);
                        Write(tls, "HTTP/1.1 200 OK\r\nContent-Type: text/xml; charset=utf-8\r\nContent-Length: " + length + "\r\nConnection: close\r\n\r\n" + _answer);
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        static string ReadHead(Stream stream)
        {
            var head = new StringBuilder();
            while (!head.ToString().EndsWith("\r\n\r\n"))
            {
                int b = stream.ReadByte();
                if (b < 0)
                    throw new EndOfStreamException();
                head.Append((char)b);
            }
            return head.ToString();
        }

        static void Write(Stream stream, string text)
        {
            byte[] bytes = Encoding.UTF8.GetBytes(text);
            stream.Write(bytes, 0, bytes.Length);
        }

        string Sent(string field)
        {
            return Regex.Match(_body, "<" + field + " xmlns=\"\">(.*?)</" + field + ">").Groups[1].Value;
        }

        public void Dispose()
        {
            WebRequest.DefaultWebProxy = _oldProxy;
            ServicePointManager.ServerCertificateValidationCallback = _oldValidation;
            _proxy.Stop();
            if (_savedAccount == null)
                File.Delete(Path.Combine(LogisticsHelper.SettingPath, "Client" + (int)LogisticsCompany.SFExpress + ".txt"));
            else
                LogisticsClientHelper.Save(LogisticsCompany.SFExpress, _savedAccount);
            if (_savedPrintSize == null)
                File.Delete(PrintSizeFile);
            else
                Helper.Save("SFCRuServerConfig", _savedPrintSize);
        }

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
            model.Sender.SendPostCode = null;
            var order = model.Orders[0];

            Assert.False(model.Submit(order));

            Assert.Equal(string.Join(Environment.NewLine, "请选择快递类型", "发件人邮编不能为空"), order.ErrorMessage);
            Assert.Empty(_requestLines);
        }

        [Fact]
        public void Submit_PostsTheSignedOrderAndKeepsTheCarriersMailNumber()
        {
            LogisticsClientHelper.Save(LogisticsCompany.SFExpress, "CUST-1", "CHECK-1", "");
            _answer = "<soap:Envelope xmlns:soap=\"http://schemas.xmlsoap.org/soap/envelope/\"><soap:Body><ns2:sfexpressServiceResponse xmlns:ns2=\"http://impl.server.order.services.wbs.osms.sf.com/\"><return>"
                + SecurityElement.Escape("<Response service=\"OrderService\"><Head>OK</Head><Body><OrderResponse orderid=\"SO-1\"><mailNo>SF1001</mailNo></OrderResponse></Body></Response>")
                + "</return></ns2:sfexpressServiceResponse></soap:Body></soap:Envelope>";
            var model = new ViewModels(Orders(), ShopType.AliExpress);
            model.Sender.SendPostCode = "518000";
            var order = model.Orders[0];
            order.ExpressType = ExpressType.国际特惠_包裹;

            Assert.True(model.Submit(order));

            Assert.Equal("CONNECT osms.sf-express.com:443 HTTP/1.1", Assert.Single(_requestLines));
            string xml = Encoding.UTF8.GetString(Convert.FromBase64String(Sent("data")));
            var sent = XElement.Parse(xml).Element("Body").Element("Order");
            Assert.Equal(new[] { "SO-1", ((int)ExpressType.国际特惠_包裹).ToString() }, new[] { (string)sent.Attribute("reference_no1"), (string)sent.Attribute("express_type") });
            Assert.Equal("CUST-1", Sent("customerCode"));
            string md5 = string.Concat(MD5.Create().ComputeHash(Encoding.UTF8.GetBytes(xml + "CHECK-1")).Select(b => b.ToString("x2")));
            Assert.Equal(Convert.ToBase64String(Encoding.UTF8.GetBytes(md5)), Sent("validateStr"));
            Assert.True(order.IsSubmitted);
            Assert.Equal("SF1001", order.Source.NewLogistics.TrackingNumber);
        }
    }
}
