using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using JSON.GTA;
using JSON.GTA.API.Contract;
using JSON.GTA.Logistics;
using JSON.GTA.UserInterface;
using Xunit;

namespace Backend.Tests
{
    public class LogisticsTests
    {
        /// <summary>
        /// The host's mapping window: records what it was shown and answers with a fixed choice.
        /// </summary>
        class MappingWindow : ICommon
        {
            public int Shown;
            public Dictionary<string, string> Offered;
            public Func<string[], Dictionary<string, string>> Answer;

            public Dictionary<TKey, TValue> Mapping<TKey, TValue>(string title, TKey[] keys, TValue[] values, bool canCancel = false, Dictionary<TKey, TValue> sourceMapping = null, Func<TKey, string> getKeyDisplayName = null, Func<TValue, string> getValueDisplayName = null) where TValue : IComparable
            {
                Shown++;
                Offered = new Dictionary<string, string>((IDictionary<string, string>)sourceMapping);
                return (Dictionary<TKey, TValue>)(object)Answer(keys.Cast<string>().ToArray());
            }

            public bool UseLogisticsNumber(ChinaPostAccount account, ChinaPostNumberType numberType, string userName, int useCount, ref Queue<string> numberList) { throw new NotSupportedException(); }

            public void ExceMethod(string methodName, string parameters) { throw new NotSupportedException(); }
        }

        [Fact]
        public void Mapping_MatchesByName_AsksForUnmatchedWays_AndRemembersTheAnswer()
        {
            var window = new MappingWindow();
            UserInterfaceFactory.Common = window;
            string file = Path.Combine(LogisticsHelper.SettingPath, string.Format("Mapping{0}_{1}.xml", (int)ShopType.Wish, (int)LogisticsCompany.DBang));
            string[] channels = { "EMS", "China Post Air Mail", "DHL" };
            try
            {
                // Every way matches a channel by name: no window.
                var map = new LogisticsHelper().Mapping(ShopType.Wish, LogisticsCompany.DBang, new[] { "ems", "DHL" }, channels, true);
                Assert.Equal(0, window.Shown);
                Assert.Equal("EMS", map["ems"]);
                Assert.Equal("DHL", map["DHL"]);

                // An unmatched way opens the window with what could be matched; cancelling gives null.
                window.Answer = keys => null;
                Assert.Null(new LogisticsHelper().Mapping(ShopType.Wish, LogisticsCompany.DBang, new[] { "ems", "Registered Mail" }, channels, true));
                Assert.Equal(1, window.Shown);
                Assert.Equal(new Dictionary<string, string> { { "ems", "EMS" } }, window.Offered);

                window.Answer = keys => keys.ToDictionary(k => k, k => k == "ems" ? "EMS" : "China Post Air Mail");
                map = new LogisticsHelper().Mapping(ShopType.Wish, LogisticsCompany.DBang, new[] { "ems", "Registered Mail" }, channels, true);
                Assert.Equal("China Post Air Mail", map["Registered Mail"]);

                // The chosen channel is kept for this shop type and carrier.
                map = new LogisticsHelper().Mapping(ShopType.Wish, LogisticsCompany.DBang, new[] { "Registered Mail" }, channels, true);
                Assert.Equal(2, window.Shown);
                Assert.Equal("China Post Air Mail", map["Registered Mail"]);

                // Without ignoreChecking the operator always checks the mapping.
                new LogisticsHelper().Mapping(ShopType.Wish, LogisticsCompany.DBang, new[] { "ems" }, channels);
                Assert.Equal(3, window.Shown);
            }
            finally
            {
                UserInterfaceFactory.Common = null;
                File.Delete(file);
            }
        }
    }
}
