using JSON.GTA;
using JSON.GTA.Logistics;
using JSON.GTA.Logistics.GaldeTra;
using JSON.GTA.Logistics.GaldeTra.Entity;
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Xunit;

namespace Backend.Tests
{
    /// <summary>
    /// 052 GaldeTra. The plug-in class implements ILogistics4, whose SetAccouct takes a WPF Window,
    /// so Mono cannot load it. Its query and submit both call the carrier over https, which the
    /// default proxy can only tunnel: the query is run here against a proxy that refuses the
    /// tunnel, with the token Common reads for the plug-in's company.
    /// </summary>
    [Collection("DefaultWebProxy")]
    public class GaldeTraTests : IDisposable
    {
        static readonly string CountryList = Path.Combine(AppUtility.ExecPath, "Logistics", "Flytexpress", "CountryList.xml");

        readonly TcpListener _proxy = new TcpListener(IPAddress.Loopback, 0);
        readonly IWebProxy _oldProxy = WebRequest.DefaultWebProxy;
        readonly List<string> _requestLines = new List<string>();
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
            if (_saved == null)
                File.Delete(Path.Combine(LogisticsHelper.SettingPath, "Client" + (int)LogisticsCompany.XMGJ + ".txt"));
            else
                LogisticsClientHelper.Save(LogisticsCompany.XMGJ, _saved);
            if (_copiedCountryList)
                File.Delete(CountryList);
        }

        [Fact]
        public void Account_TheTokenSavedForTheCompanyIsTheLogin()
        {
            Assert.Equal("TOKEN-9", Common.Current.LableToken);
            Assert.True(Common.Current.CheckAccount());
            Assert.NotEmpty(Common.Current.CountryList);
        }

        [Fact]
        public void TrackingQuery_TunnelsToTheCarrierAndReportsTheFailedConnection()
        {
            string value;

            Assert.False(QueryTrackNumber.GetTrackNumber("P-1", out value));

            Assert.Equal("CONNECT ishipper.harpost.com:443 HTTP/1.1", Assert.Single(_requestLines));
            Assert.False(string.IsNullOrWhiteSpace(value));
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
