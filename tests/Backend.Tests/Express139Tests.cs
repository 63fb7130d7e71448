using JSON.GTA.Logistics;
using JSON.GTA.Logistics.Express139;
using System;
using Xunit;

namespace Backend.Tests
{
    /// <summary>
    /// 028 Express139: its one job, create, is a dialog. The country and shipment-type downloads and
    /// the submit live in ViewModels, whose field of the window type Mono cannot load (nor
    /// Express139Order, whose Reset reads ViewModels); the declaration and sender rules are run here.
    /// </summary>
    public class Express139Tests
    {
        [Fact]
        public void Product_NeedsBothNamesAndDefaultsWeightAndValue()
        {
            var product = new OrderProduct(new LogisticsProduct2 { SkuCode = "A1", Quantity = 2 });

            Assert.Equal(0.1, product.Weigth);
            Assert.Equal(2, product.DelcareValue);
            Assert.Equal(string.Join(Environment.NewLine, "英文品名不能为空", "中文品名不能为空"), product.Error);

            product.EnName = "Cup";
            product.CnName = "杯子";
            Assert.Equal(string.Empty, product.Error);
        }

        [Fact]
        public void Sender_NeedsAPostcode()
        {
            var sender = new SendAddressInfo { SendContact = "Li" };

            Assert.Equal("发件人邮编不能为空", sender.Error);

            sender.SendPostCode = "518000";
            Assert.Equal(string.Empty, sender.Error);
        }
    }
}
