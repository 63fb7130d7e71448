using JSON.GTA.Logistics;
using JSON.GTA.Logistics.SFC;
using JSON.GTA.Logistics.SFC.Service;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Xunit;

namespace Backend.Tests
{
    /// <summary>
    /// 040 SFC. The plug-in class implements ILogistics4, whose SetAccouct takes a WPF Window, and
    /// builds and sends its addOrder request itself, so Mono cannot run SubmitSingle; the order it
    /// submits and the country matching of the create dialog are run here.
    /// </summary>
    public class SFCTests
    {
        [Fact]
        public void Order_TakesTheReceiverAgreesToRemoteConfirmAndNeedsNameAndCountry()
        {
            var source = new LogisticsOrder2
            {
                Number = "SO-1",
                Receiver = new LogisticsReceiver { Name = " ", Tel = "123", Street = "Main St 1", City = "Austin", Country = new Country2("US", "美国", "United States") },
                Products = new ReadOnlyCollection<LogisticsProduct2>(new[] { new LogisticsProduct2 { TradeNameEn = "Cup", Quantity = 3 } }),
            };

            var order = new SFCOrder(source);

            Assert.Equal("SO-1", order.CustomerOrderNo);
            Assert.Equal("123/", order.RecipientPhone);
            Assert.Equal(1, order.IsRemoteConfirm.Key);
            Assert.Equal(6, order.ContainProduct.Single().DetailWorth);
            Assert.Equal(string.Join(Environment.NewLine, "不能为空", "不能为空"), order.Error);
            order.RecipientName = "John";
            order.RecipientCountry = new country { enName = "United States" };
            Assert.Equal("", order.Error);
        }

        [Fact]
        public void CountryMapping_AsksOncePerUnmatchedCountryName()
        {
            var maps = new List<SFCCountryMapping> { new SFCCountryMapping("Russia"), new SFCCountryMapping("Russia"), new SFCCountryMapping("Spain") };

            var asked = maps.Distinct(new RecommendationCompare<SFCCountryMapping>(new EqualsComparer<SFCCountryMapping>((x, y) => x.Source == y.Source))).ToList();

            Assert.Equal(new[] { "Russia", "Spain" }, asked.Select(m => m.Source));
            Assert.Equal("请选择对应的国家", asked[0].Error);
        }
    }
}
