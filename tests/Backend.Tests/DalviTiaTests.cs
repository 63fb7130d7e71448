using JSON.GTA.Logistics;
using JSON.GTA.Logistics.DalviTia;
using System;
using System.Collections.ObjectModel;
using System.IO;
using Xunit;

namespace Backend.Tests
{
    /// <summary>
    /// 004 DalviTia (X5). Its query and label jobs start with Helper.ValidationLogin, whose body names
    /// the login window, so Mono (no WPF) cannot compile them; the carrier the plug-in is registered
    /// under and the order rules that gate a submit are run here.
    /// </summary>
    public class DalviTiaTests : IDisposable
    {
        static ILogistics2 Plugin(LogisticsCompany company)
        {
            // The plug-in class is internal; the host creates it by its constructor(company).
            var type = typeof(Helper).Assembly.GetType("JSON.GTA.Logistics.DalviTia.DalviTiaLogistics");
            return (ILogistics2)Activator.CreateInstance(type, company);
        }

        public void Dispose()
        {
            File.Delete(Path.Combine(LogisticsHelper.SettingPath, "Client" + (int)LogisticsCompany.x5Ocean + ".txt"));
        }

        [Fact]
        public void Plugin_UsesTheAccountAndServerOfTheCompanyItIsRegisteredUnder()
        {
            LogisticsClientHelper.Save(LogisticsCompany.x5Ocean, "shop", "TOKEN", "CHECK");

            var plugin = Plugin(LogisticsCompany.x5Ocean);

            Assert.Equal(LogisticsCompany.x5Ocean, plugin.Company);
            Assert.Equal(new[] { "shop", "TOKEN", "CHECK" }, Helper.GetAccount());
            Assert.Equal("http://203.0.113.98:9030/api/", Helper.GetUrl());

            Plugin(LogisticsCompany.dayeasyCXWR);
            Assert.Null(Helper.GetAccount());
            Assert.Equal("http://203.0.113.2/index/", Helper.GetUrl());
        }

        [Fact]
        public void Order_NeedsReceiverNameAddressAndAKnownCountry()
        {
            var source = new LogisticsOrder2
            {
                Number = "ORDER-1",
                Receiver = new LogisticsReceiver { Name = " ", Tel = "123", Country = new Country2("ZZ", "无", "Nowhere") },
                OldLogistics = new LogisticsResult2("RR1CN", "ePacket"),
            };

            var order = new DalviTiaOrder(source);

            Assert.Equal("123/", order.TelAndMobile);
            Assert.Equal(string.Join(Environment.NewLine, "收件人姓名不能为空", "收件人地址不能为空", "收件人国家不能为空"), order.Error);
        }

        [Fact]
        public void Sender_NeedsAContactName()
        {
            // The create window checks SenderAddress.Error before it submits.
            var sender = new SendAddressInfo { SendAddress = "1 Keji Road, Shenzhen" };

            Assert.Equal("发件人姓名不能为空", sender.Error);
        }
    }
}
