using JSON.GTA.Logistics;
using JSON.GTA.Logistics.TELBEDEX;
using System;
using System.Collections.ObjectModel;
using Xunit;

namespace Backend.Tests
{
    /// <summary>
    /// 055 TELBEDEX. Its query and submit first run Helper.Verification, whose body names the
    /// token dialog, so Mono cannot compile them, and the create view model holds its window; the
    /// order rules the create window submits with are run here.
    /// </summary>
    public class TELBEDEXTests
    {
        static OrderInfo NewOrder(string city, string province, double weight)
        {
            return new OrderInfo(new LogisticsOrder2
            {
                Number = "A1",
                Receiver = new LogisticsReceiver { Name = "Ivan Ivanov Ivanovich", City = city, Province = province, Mobile = "7900", Country = new Country2("RU", "俄罗斯", "Russia") },
                OldLogistics = new LogisticsResult2(null, "ePacket"),
                DeclareWeight = weight,
                Products = new ReadOnlyCollection<LogisticsProduct2>(new[] { new LogisticsProduct2 { SkuCode = "S1", Quantity = 1 } }),
            });
        }

        [Fact]
        public void Order_WeighsInGramsAndNeedsAPlaceAndAPhone()
        {
            var order = NewOrder("Kazan", "Tatarstan", 0.25);

            Assert.Equal(250, order.Weight);
            Assert.Equal(100, NewOrder("Kazan", "Tatarstan", 0).Weight);
            Assert.Equal("7900", order.Phone);
            Assert.Equal("派送站点不可为空!", order.Error);

            order.OrderCityClass = new Place { PlaceID = 3 };
            order.Phone = " ";
            Assert.Equal("电话不能为空!", order.Error);
        }
    }
}
