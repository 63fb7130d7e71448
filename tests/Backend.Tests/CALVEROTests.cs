using JSON.GTA.Logistics;
using JSON.GTA.Logistics.CALVERO;
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using Xunit;

namespace Backend.Tests
{
    /// <summary>
    /// 002 CALVERO (Hualei protocol). Create and labels are dialogs and the query is unsupported;
    /// the order row the dialog edits is run here.
    /// </summary>
    public class CALVEROTests
    {
        [Fact]
        public void OrderRow_ListsTheProductsAndWantsAChannel()
        {
            var source = new LogisticsOrder2
            {
                Number = "ORDER-1",
                Receiver = new LogisticsReceiver { Name = "John", Country = new Country2("US", "美国", "United States") },
                OldLogistics = new LogisticsResult2("RR1CN", "ePacket"),
                Products = new ReadOnlyCollection<LogisticsProduct2>(new[]
                {
                    new LogisticsProduct2 { SkuCode = "A", SkuProperties = "red" },
                    new LogisticsProduct2 { SkuCode = "B", SkuProperties = "blue" },
                }),
            };
            // CALVEROOrder is internal; the dialog's grid sees it through IDataErrorInfo.
            var type = typeof(CALVEROLogistics).Assembly.GetType("JSON.GTA.Logistics.CALVERO.CALVEROOrder");
            var row = (IDataErrorInfo)Activator.CreateInstance(type, source);

            Assert.Equal("A red/B blue/", type.GetProperty("DisplayText").GetValue(row));
            Assert.Equal("请选择物流渠道", row["Channel"]);

            type.GetProperty("Channel").SetValue(row, new CALVEROChannel { Id = "1", Name = "ePacket" });
            Assert.Equal(string.Empty, row["Channel"]);
        }
    }
}
