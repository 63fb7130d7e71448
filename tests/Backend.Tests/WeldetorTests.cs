using JSON.GTA.API.Contract;
using JSON.GTA.Logistics;
using JSON.GTA.Logistics.Weldetor;
using System;
using Xunit;

namespace Backend.Tests
{
    /// <summary>
    /// 007 Weldetor: the label job opens the carrier's print page for the packages' order numbers.
    /// Its other jobs start with Helper.ValidationLogin or the create window, whose bodies name WPF
    /// types, so Mono cannot run them.
    /// </summary>
    public class WeldetorTests
    {
        [Fact]
        public void GetPrintLabels_NeedsAtLeastOnePackage()
        {
            var ex = Assert.Throws<Exception>(() => new WeldetorLogistics().GetPrintLabels(new LogisticsPackage[0], ShopType.Ali));

            Assert.Equal("订单号为空！", ex.Message);
        }
    }
}
