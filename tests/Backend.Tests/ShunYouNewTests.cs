using JSON.GTA.Logistics;
using JSON.GTA.Logistics.ShunYouNew;
using Xunit;

namespace Backend.Tests
{
    /// <summary>
    /// 043 ShunYouNew. The tracking query and the label job show message boxes in their bodies, and
    /// the create job's submit starts with Helper.ValidationLogin, whose body names the login window,
    /// so Mono (no WPF) cannot compile them; the order the create job checks before it sends is run here.
    /// </summary>
    public class ShunYouNewTests
    {
        [Fact]
        public void Order_TakesTheOtherPhoneForAShortOne_AndIsNotSentWithoutAChannel()
        {
            var order = new ShunYouOrder(new LogisticsOrder2
            {
                Number = "A1",
                Receiver = new LogisticsReceiver { Name = "Ivan&Olga", Tel = "123", Mobile = "79001234567", Street = "Lenina 1", City = "Moscow", Province = "MO", Country = new Country2("RU", "俄罗斯", "Russia") },
                OldLogistics = new LogisticsResult2("LT0", "ePacket"),
            });

            Assert.Equal("Ivan Olga", order.ReName);
            Assert.Equal("79001234567", order.Rectel);
            Assert.Equal("79001234567", order.RecMobile);
            Assert.Equal("RU", order.Country);
            Assert.Equal("LT0", order.Billid);
            // Only the channel is missing, and submit sends no order whose Error is set.
            Assert.Equal(order["Channelid"], order.Error);
            Assert.NotEmpty(order.Error);

            order.Channelid = new Channels { Code = "SYPS", Name = "顺邮宝平邮" };
            Assert.Equal("", order.Error);
        }
    }
}
