using JSON.GTA;
using JSON.GTA.API.Contract;
using JSON.GTA.Logistics;
using JSON.GTA.Logistics.SFTHui;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Xunit;

namespace Backend.Tests
{
    /// <summary>
    /// 041 SFTHui: create and labels are dialogs, and the carrier is reached only over https
    /// (Helper.Create). The create dialog's view model is run here: the print size it restores,
    /// and its submit against a proxy that refuses the https tunnel.
    /// </summary>
    [Collection("DefaultWebProxy")]
    public class SFTHuiTests : IDisposable
    {
        static readonly string PrintSizeFile = Path.Combine(AppUtility.ExecPath, "Logistics", "Config", "SFCRuServerConfig.config");

        readonly TcpListener _proxy = new TcpListener(IPAddress.Loopback, 0);
        readonly IWebProxy _oldProxy = WebRequest.DefaultWebProxy;
        readonly List<string> _requestLines = new List<string>();
        readonly string[] _savedAccount = LogisticsClientHelper.Read(LogisticsCompany.SFExpress);
        readonly string[] _savedPrintSize = Helper.Read("SFCRuServerConfig");

        public SFTHuiTests()
        {
            _proxy.Start();
            new Thread(Refuse) { IsBackground = true }.Start();
            WebRequest.DefaultWebProxy = new WebProxy("http://127.0.0.1:" + ((IPEndPoint)_proxy.LocalEndpoint).Port);
        }

        void Refuse()
        {
            try
            {
                while (true)
                {
                    using (var client = _proxy.AcceptTcpClient())
                    {
                        var stream = client.GetStream();
                        var reader = new StreamReader(stream, Encoding.ASCII);
                        string line = reader.ReadLine();
                        lock (_requestLines) _requestLines.Add(line);
                        while (!string.IsNullOrEmpty(reader.ReadLine()))
                        {
                        }
                        byte[] answer = Encoding.ASCII.GetBytes("HTTP/1.1 502 Bad Gateway\r\nContent-Length: 0\r\nConnection: close\r\n\r\n");
                        stream.Write(answer, 0, answer.Length);
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        public void Dispose()
        {
            WebRequest.DefaultWebProxy = _oldProxy;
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
        public void PrintSize_TheLastChoiceIsRestoredAndEachChoiceSaved()
        {
            Helper.Save("SFCRuServerConfig", "2");

            var model = new ViewModels(Orders(), ShopType.AliExpress);
            Assert.Equal("2", model.MyType.Value);

            model.MyType = model.MyTypes[1];
            Assert.Equal(new[] { "1" }, Helper.Read("SFCRuServerConfig"));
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
        public void Submit_TunnelsToTheCarrierAndKeepsTheFailureOnTheOrder()
        {
            LogisticsClientHelper.Save(LogisticsCompany.SFExpress, "CUST-1", "CHECK-1", "");
            var model = new ViewModels(Orders(), ShopType.AliExpress);
            model.Sender.SendPostCode = "518000";
            var order = model.Orders[0];
            order.ExpressType = ExpressType.国际特惠_包裹;

            Assert.False(model.Submit(order));

            Assert.Equal("CONNECT osms.sf-express.com:443 HTTP/1.1", Assert.Single(_requestLines));
            Assert.False(order.IsSubmitted);
            Assert.False(string.IsNullOrWhiteSpace(order.ErrorMessage));
        }
    }
}
