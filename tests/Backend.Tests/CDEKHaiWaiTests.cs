/*
 * Builds CDEKOrder objects from a LogisticsOrder2 and checks the contact, phone, address and
 * weight they derive. It also checks the Error text that gates a create.
 */
using JSON.GTA.Logistics;
using JSON.GTA.Logistics.CDEKHaiWai;
using System.Collections.ObjectModel;
using Xunit;

namespace Backend.Tests
{
    /// <summary>
    /// 020 CDEKHaiWai. The tracking query shows a message box in its body and create is a dialog,
    /// so Mono (no WPF) cannot run them; the order rules the create job checks are run here.
    /// </summary>
    public class CDEKHaiWaiTests
    {
        [Fact]
        public void Order_JoinsPhonesAndAddressAndNeedsAChannel()
        {
            var order = new CDEKOrder(new LogisticsOrder2
            {
                Number = "A1",
                DeclareValue = 12,
                Receiver = new LogisticsReceiver { Name = "O'Neil", Tel = "123", Mobile = "456", Street = "Lenina 1", City = "Kazan", Province = "Tatarstan", Postcode = "420000", Country = new Country2("RU", "俄罗斯", "Russia") },
                OldLogistics = new LogisticsResult2(null, "ePacket"),
                Products = new ReadOnlyCollection<LogisticsProduct2>(new[] { new LogisticsProduct2 { TradeNameEn = "Cup", Quantity = 1 }, new LogisticsProduct2 { TradeNameEn = "Mug", Quantity = 1 } }),
            });

            // The apostrophe in the receiver's name becomes a space.
            Assert.Equal("O Neil", order.Contact);
            Assert.Equal("123,456", order.Mobile);
            // Street, City and Province are joined with commas; Postcode and country are left out.
            Assert.Equal("Lenina 1,Kazan,Tatarstan", order.Address);
            // Two products of quantity one with no declared weight total 0.2, compared to six
            // decimals.
            Assert.Equal(0.2, order.TotalWeight, 6);
            // Until a shipping channel is set, the missing channel is the only error reported.
            Assert.Equal("发货渠道不能为空", order.Error);

            order.ShipChnlSeller = new ShipChnlSellerType("CDEK俄罗斯", "CDEK001");
            Assert.Equal("", order.Error);
        }

        [Fact]
        public void Order_WithNoProductsAndNoDeclaredWeightIsBuilt()
        {
            var order = new CDEKOrder(new LogisticsOrder2
            {
                Number = "A2",
                Receiver = new LogisticsReceiver { Name = "Ivan", Street = "Lenina 1", City = "Kazan", Country = new Country2("RU", "俄罗斯", "Russia") },
                OldLogistics = new LogisticsResult2(null, "ePacket"),
            });

            // Products is left null here and the constructor still completes, with a total weight
            // of zero.
            Assert.Equal(0, order.TotalWeight, 6);
        }
    }
}
