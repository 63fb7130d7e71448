using JSON.GTA.Logistics;
using JSON.GTA.Logistics.EcExpress;
using System;
using Xunit;

namespace Backend.Tests
{
    /// <summary>
    /// 011 EcExpress (X5). Its channel, submit and label requests live in the dialog's view model and
    /// windows, and the query starts with Helper.ValidationLogin (names the login window), so Mono
    /// cannot run them; the order rules that gate a submit are run here.
    /// </summary>
    public class EcExpressTests
    {
        [Fact]
        public void Order_NeedsReceiverNameAddressCountryAndWeight()
        {
            var source = new LogisticsOrder2
            {
                Number = "ORDER-1",
                Receiver = new LogisticsReceiver { Name = "John", Street = "Main St 1", Tel = " ", Mobile = "456", Country = new Country2("ZZ", "无", "Nowhere") },
                OldLogistics = new LogisticsResult2("RR1CN", "ePacket"),
                DeclareWeight = 0,
            };

            var order = new EcExpressOrder(source);

            Assert.Equal("456", order.TelAndMobile);
            Assert.Equal(string.Join(Environment.NewLine, "收件人国家不能为空", "重量不能为0"), order.Error);

            order.Country = new Country2("US", "美国", "United States");
            order.Weight = 0.25;
            Assert.Equal(string.Empty, order.Error);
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
