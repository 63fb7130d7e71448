/*
 * Checks the per-day freight and order-count totals that GtaFreightChartViewModel computes from
 * SoldaLio orders. The two orders fall on the 5th of different months, and each must get its own
 * month-and-day key.
 */
using JSON.GTA.Logistics.SoldaLio;
using System;
using System.Collections.Generic;
using Xunit;

namespace Backend.Tests
{
    /// <summary>
    /// 030: the freight statistics behind the freight chart window (the window itself needs WPF).
    /// </summary>
    public class SoldaLioTests
    {
        [Fact]
        public void FreightChart_DayView_KeepsTheSameDayOfDifferentMonthsApart()
        {
            // The second order has ActualFreight 2 and FreezeFreight 9, yet its expected freight
            // total is 2, so FreezeFreight does not count here.
            var orders = new List<SoldaLioOrder>
            {
                new SoldaLioOrder { CreateTime = new DateTime(2024, 3, 5), ActualFreight = 10.5m },
                new SoldaLioOrder { CreateTime = new DateTime(2024, 4, 5), ActualFreight = 2m, FreezeFreight = 9m },
            };

            var vm = new GtaFreightChartViewModel(orders);

            Assert.Equal(new Dictionary<string, double> { { "3月5日", 10.5 }, { "4月5日", 2 } }, vm.FreightTotals);
            // Each day has one order, so both counts are 1.
            Assert.Equal(new Dictionary<string, double> { { "3月5日", 1 }, { "4月5日", 1 } }, vm.OrderTotals);
        }
    }
}
