using JSON.GTA.Logistics;
using JSON.GTA.Logistics.VelmeTor;
using System;
using System.Collections.ObjectModel;
using System.Linq;
using Xunit;

namespace Backend.Tests
{
    /// <summary>
    /// 054 VelmeTor. The plug-in class implements ILogistics4, whose SetAccouct takes a WPF Window,
    /// so Mono cannot load it, and its query and SubmitSingle build their requests inside it; the
    /// addresses the jobs post to and the order SubmitSingle builds and checks before it sends it are run here.
    /// </summary>
    public class VelmeTorTests
    {
        [Fact]
        public void PriceQuery_PostsToTheQuoteServiceOnTheCompanysOwnHost()
        {
            var companies = new[]
            {
                LogisticsCompany.KingTransSmall, LogisticsCompany.FFANFull, LogisticsCompany.FFANSmall, LogisticsCompany.FFANAir,
                LogisticsCompany.HuaquanXiamen, LogisticsCompany.XdlFsb, LogisticsCompany.XDLFullFsb, LogisticsCompany.EMS, LogisticsCompany.YiwuTiangou
            };

            foreach (var company in companies)
            {
                var price = new Uri(Helper.getPriceUrl(company));
                Assert.Equal(new Uri(Helper.GetUrl(company)).Authority, price.Authority);
                Assert.Equal("/APIPrice?action=getPrice", price.PathAndQuery);
            }
        }

        [Fact]
        public void Order_TakesTheReceiverWithPhoneFallbacksAndPassesTheCheckOnItsChannel()
        {
            var source = new LogisticsOrder2
            {
                Number = "A1",
                Receiver = new LogisticsReceiver { Name = "Ivan", Mobile = "7900", Street1 = "Lenina 1", Country = new Country2("RU", "俄罗斯", "Russia") },
                OldLogistics = new LogisticsResult2("  ", "ePacket"),
                ThirdChannel = new LogisticsThirdChannel { ChannelCode = "C1", ChannelName = "Channel 1" },
                DeclareWeight = 0.2,
                Products = new ReadOnlyCollection<LogisticsProduct2>(new[] { new LogisticsProduct2 { SkuCode = "S1", SkuProperties = "Red", Quantity = 3 } }),
            };

            // The order on the channel chosen for it, as submit checks it before sending.
            var order = new FenrozaOrder(source) { Channel = new FenrozaChannel { Id = source.ThirdChannel.ChannelCode, Name = source.ThirdChannel.ChannelName } };

            Assert.Equal("7900", order.Receiver.Phone);
            Assert.Equal(string.Empty, order.TrackNumber);
            Assert.Equal("Red、S1*3", order.ContainProduct.Single().PeihuoInfo);
            Assert.Equal(string.Empty, order.Error);
        }
    }
}
